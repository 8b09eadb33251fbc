/*
 * Serializable search criteria shared by the fixed-asset list screen and its report. Criteria are
 * plain string and bool properties that default to empty or false, so an unset criterion is an
 * empty string rather than null. The four asset-class flags each pair with a class type code and a
 * class code numbered 1 to 4, in the same order: tangible, intangible, deferred, other. Only
 * DeptGroupCode and DispGroup send assignments through CheckNumber.
 */
using System;

namespace Norrivio.Allegro.IF
{
    /// <summary>
    /// 固定資産一覧表の検索条件（画面 FI_FA_13_S01 と帳票 FI_FA_13_R01 で共通）
    /// </summary>
    [Serializable]
    public class IF_FI_FA_13_R01_SearchCondition : RowDataBase
    {
        /// <summary>
        /// These are the backing fields for the two checked properties. They start empty and change
        /// only through their setters.
        /// </summary>
        private string deptGroupCode = string.Empty;
        private string dispGroup = string.Empty;

        /// <summary>設置場所コード（開始）</summary>
        public string InstLocCodeFrom { get; set; } = string.Empty;
        /// <summary>設置場所コード（終了）</summary>
        public string InstLocCodeTo { get; set; } = string.Empty;
        /// <summary>部門区分（"1":計上部門、その他:使用部門）</summary>
        public string DeptType { get; set; } = string.Empty;
        /// <summary>部門階層（数値）</summary>
        public string DeptGroupCode
        {
            get { return this.deptGroupCode; }
            // The stored value is whatever CheckNumber returns for the input, called with the
            // item's Japanese label.
            set { this.deptGroupCode = this.CheckNumber(value, "部門階層"); }
        }
        /// <summary>部門コード（その部門と配下の部門）</summary>
        public string DeptCode { get; set; } = string.Empty;
        /// <summary>表示階層（数値。空なら明細の部門で集計）</summary>
        public string DispGroup
        {
            get { return this.dispGroup; }
            // This follows the same pattern as DeptGroupCode, using the display-level label.
            set { this.dispGroup = this.CheckNumber(value, "表示階層"); }
        }
        /// <summary>資産種類コード</summary>
        public string AssetTypeCode { get; set; } = string.Empty;
        /// <summary>資産区分（有形固定資産）</summary>
        public bool AssetClassYukei { get; set; }
        /// <summary>資産区分（無形固定資産）</summary>
        public bool AssetClassMukei { get; set; }
        /// <summary>資産区分（繰延資産）</summary>
        public bool AssetClassKuri { get; set; }
        /// <summary>資産区分（その他資産）</summary>
        public bool AssetClassSonota { get; set; }
        /// <summary>分類種類コード（有形固定資産）</summary>
        public string ClassTypeCode1 { get; set; } = string.Empty;
        /// <summary>分類種類コード（無形固定資産）</summary>
        public string ClassTypeCode2 { get; set; } = string.Empty;
        /// <summary>分類種類コード（繰延資産）</summary>
        public string ClassTypeCode3 { get; set; } = string.Empty;
        /// <summary>分類種類コード（その他資産）</summary>
        public string ClassTypeCode4 { get; set; } = string.Empty;
        /// <summary>分類コード（有形固定資産）</summary>
        public string ClassCode1 { get; set; } = string.Empty;
        /// <summary>分類コード（無形固定資産）</summary>
        public string ClassCode2 { get; set; } = string.Empty;
        /// <summary>分類コード（繰延資産）</summary>
        public string ClassCode3 { get; set; } = string.Empty;
        /// <summary>分類コード（その他資産）</summary>
        public string ClassCode4 { get; set; } = string.Empty;
        /// <summary>資産グループコード</summary>
        public string AssetGrpCode { get; set; } = string.Empty;
        /// <summary>プロジェクトコード</summary>
        public string ProjectCode { get; set; } = string.Empty;
        /// <summary>プロジェクトSRNo</summary>
        public string ProjectNo { get; set; } = string.Empty;
        /// <summary>資産対象区分（"1":自社使用品、"2":貸出品）</summary>
        public string AssetObjectType { get; set; } = string.Empty;
    }
}
