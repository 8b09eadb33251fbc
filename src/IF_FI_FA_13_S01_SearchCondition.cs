/*
 * Holds the print parameters of the report search screen. These are the report's conditions plus
 * the raw project text and twelve output class type codes, named OutputJ ClassTypeCodeI for
 * display slot J and asset class I. SetProjCode splits the project text into the inherited code
 * and serial number fields. Validate checks each entered code against its master and records each
 * failure through AddError.
 */
using System;
using Norrivio.Allegro.CM.MS;
using Norrivio.Allegro.IF;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    /// 固定資産一覧表 検索画面の印刷パラメータ（帳票の検索条件に入力チェックと出力分類種類を加える）
    /// </summary>
    [Serializable]
    public class IF_FI_FA_13_S01_SearchCondition : IF_FI_FA_13_R01_SearchCondition
    {
        /// <summary>資産区分の名称（分類種類・分類の "1"〜"4" の順）</summary>
        private static readonly string[] assetClassNames = { "有形固定資産", "無形固定資産", "繰延資産", "その他資産" };

        /// <summary>プロジェクト（入力のまま）</summary>
        public string Project { get; set; } = string.Empty;

        /// <summary>出力分類種類（表示順1〜3 × 資産区分1〜4）</summary>
        public string Output1ClassTypeCode1 { get; set; } = string.Empty;
        public string Output2ClassTypeCode1 { get; set; } = string.Empty;
        public string Output3ClassTypeCode1 { get; set; } = string.Empty;
        public string Output1ClassTypeCode2 { get; set; } = string.Empty;
        public string Output2ClassTypeCode2 { get; set; } = string.Empty;
        public string Output3ClassTypeCode2 { get; set; } = string.Empty;
        public string Output1ClassTypeCode3 { get; set; } = string.Empty;
        public string Output2ClassTypeCode3 { get; set; } = string.Empty;
        public string Output3ClassTypeCode3 { get; set; } = string.Empty;
        public string Output1ClassTypeCode4 { get; set; } = string.Empty;
        public string Output2ClassTypeCode4 { get; set; } = string.Empty;
        public string Output3ClassTypeCode4 { get; set; } = string.Empty;

        /// <summary>
        /// プロジェクトをコードとSRNoに分けて設定する。形式が正しくなければエラーとする。
        /// </summary>
        public void SetProjCode(string project, byte codeLength)
        {
            // code and srNo take what Proj.Divide outputs and are assigned even when the format is
            // rejected, so both the error and the values are kept.
            string code;
            string srNo;
            if (!Proj.Divide(project, codeLength, out code, out srNo))
            {
                this.AddError(AllegroMessage.S10001("プロジェクト"));
            }
            this.ProjectCode = code;
            this.ProjectNo = srNo;
        }

        /// <summary>
        /// 入力チェック（範囲・コードの存在）
        /// </summary>
        public void Validate(CommonData commonData, byte projectCodeLength)
        {
            // Throwaway targets for the ref name outputs of the existence checks, shared by all of
            // them.
            string name = string.Empty;
            string sub1 = string.Empty;
            string sub2 = string.Empty;
            string sub3 = string.Empty;

            this.CheckExists(this.InstLocCodeFrom, c => InstLoc.IsExists(commonData, c, ref name), "設置場所コード（開始）");
            this.CheckExists(this.InstLocCodeTo, c => InstLoc.IsExists(commonData, c, ref name), "設置場所コード（終了）");
            this.CheckRange(this.InstLocCodeFrom, this.InstLocCodeTo, "設置場所コード");
            // The department is checked as of today's date, formatted yyyy/MM/dd.
            this.CheckExists(this.DeptCode, c => Dept.IsExists(commonData, c, ref name, DateTime.Today.ToString("yyyy/MM/dd")), "部門コード");
            this.CheckExists(this.AssetTypeCode, c => AssetType.IsExists(commonData, c, ref name, ref sub1, ref sub2, ref sub3), "資産種類コード");

            string[] classTypeCodes = { this.ClassTypeCode1, this.ClassTypeCode2, this.ClassTypeCode3, this.ClassTypeCode4 };
            string[] classCodes = { this.ClassCode1, this.ClassCode2, this.ClassCode3, this.ClassCode4 };
            string[][] outputCodes =
            {
                new[] { this.Output1ClassTypeCode1, this.Output2ClassTypeCode1, this.Output3ClassTypeCode1 },
                new[] { this.Output1ClassTypeCode2, this.Output2ClassTypeCode2, this.Output3ClassTypeCode2 },
                new[] { this.Output1ClassTypeCode3, this.Output2ClassTypeCode3, this.Output3ClassTypeCode3 },
                new[] { this.Output1ClassTypeCode4, this.Output2ClassTypeCode4, this.Output3ClassTypeCode4 },
            };
            // Index i stands for asset class i + 1. The class code is checked under that asset
            // class and the class type entered for it, and the three output class types under the
            // same asset class. assetClass and classType are declared inside the loop so each
            // lambda sees this pass's values.
            for (int i = 0; i < 4; i++)
            {
                string assetClass = (i + 1).ToString();
                string classType = classTypeCodes[i];
                this.CheckExists(classType, c => ClassType.IsExists(commonData, assetClass, c, ref name, ref sub1, ref sub2),
                    "分類種類（" + assetClassNames[i] + "）");
                this.CheckExists(classCodes[i], c => Class.IsExists(commonData, assetClass, classType, c, ref name, ref sub1),
                    "分類（" + assetClassNames[i] + "）");
                for (int j = 0; j < 3; j++)
                {
                    // Messages name the slot number 1 to 3 and the asset class.
                    this.CheckExists(outputCodes[i][j], c => ClassType.IsExists(commonData, assetClass, c, ref name, ref sub1, ref sub2),
                        "出力分類種類" + (j + 1) + "（" + assetClassNames[i] + "）");
                }
            }

            this.CheckExists(this.AssetGrpCode, c => AssetGroup.IsExists(commonData, c, ref name), "資産グループコード");
            // The raw project text, not the split code, is checked against the project master
            // using the configured code length.
            this.CheckExists(this.Project, c => Proj.IsExists(commonData, c, projectCodeLength, ref name, string.Empty), "プロジェクト");
        }
    }
}
