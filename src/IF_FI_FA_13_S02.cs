/*
 * Input classes for the label output settings screen. The search condition carries the output type
 * and five asset class flags, which AssetClasses turns into the code list used in SQL. The row
 * data adds the CSV range filters and checks date format as values are set. The detail row data
 * holds one label item; its numeric fields are checked on set, and its Validate queries for
 * duplicate output numbers. The key column identifies a detail line. Errors are recorded through
 * AddError, so setters store a value even when it is rejected.
 */
using System;
using System.Globalization;
using System.Linq;
using Norrivio.Allegro.CM.MS;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    /// 資産台帳ラベル出力設定の検索条件（出力対象種別と資産区分）
    /// </summary>
    [Serializable]
    public class IF_FI_FA_13_S02_SearchCondition : RowDataBase
    {
        /// <summary>出力対象種別（"1":資産、"2":貸与資産）</summary>
        public string OutputTargetType { get; set; } = string.Empty;
        /// <summary>資産区分(有形固定資産) "1"/"0"</summary>
        public string AssetClassTangibleFixedFlg { get; set; } = "0";
        /// <summary>資産区分(無形固定資産) "1"/"0"</summary>
        public string AssetClassIntangibleFixedFlg { get; set; } = "0";
        /// <summary>資産区分(繰延資産) "1"/"0"</summary>
        public string AssetClassDefferdAssetFlg { get; set; } = "0";
        /// <summary>資産区分(その他) "1"/"0"</summary>
        public string AssetClassOthersAssetFlg { get; set; } = "0";
        /// <summary>資産区分(貸与) "1"/"0"</summary>
        public string AssetClassLeaseAssetFlg { get; set; } = "0";
        /// <summary>データ件数取得区分（"1":件数のみ取得）</summary>
        public string COUNT_CHECK { get; set; } = "0";

        /// <summary>チェックされた資産区分（"1"〜"5"）</summary>
        internal string[] AssetClasses()
        {
            // Flags in the order of asset classes 1 to 5, lease being 5.
            string[] flags = { this.AssetClassTangibleFixedFlg, this.AssetClassIntangibleFixedFlg, this.AssetClassDefferdAssetFlg,
                this.AssetClassOthersAssetFlg, this.AssetClassLeaseAssetFlg };
            // Only exactly "1" counts as ticked. Example: tangible and lease ticked gives
            // ["1","5"]; none gives an empty array.
            return Enumerable.Range(1, 5).Where(i => flags[i - 1] == "1").Select(i => i.ToString()).ToArray();
        }
    }

    /// <summary>
    /// CSV出力条件（画面の出力条件）
    /// </summary>
    [Serializable]
    public class IF_FI_FA_13_S02_RowData : IF_FI_FA_13_S02_SearchCondition
    {
        private string acquisitionContractDateFrom = string.Empty;
        private string acquisitionContractDateTo = string.Empty;

        /// <summary>資産リストNo(From)</summary>
        public string AssetListNoFrom { get; set; } = string.Empty;
        /// <summary>資産リストNo(To)</summary>
        public string AssetListNoTo { get; set; } = string.Empty;
        /// <summary>利用部署コード(From)</summary>
        public string EmployDeptCodeFrom { get; set; } = string.Empty;
        /// <summary>利用部署コード(To)</summary>
        public string EmployDeptCodeTo { get; set; } = string.Empty;

        /// <summary>取得・契約日(From) yyyy/MM/dd</summary>
        public string AcquisitionContractDateFrom
        {
            get { return this.acquisitionContractDateFrom; }
            set { this.acquisitionContractDateFrom = this.checkDate(value, "取得・契約日（開始）"); }
        }

        /// <summary>取得・契約日(To) yyyy/MM/dd</summary>
        public string AcquisitionContractDateTo
        {
            get { return this.acquisitionContractDateTo; }
            set { this.acquisitionContractDateTo = this.checkDate(value, "取得・契約日（終了）"); }
        }

        /// <summary>
        /// 入力チェック（資産区分の指定・コードの存在・範囲）
        /// </summary>
        public void Validate(CommonData commonData)
        {
            string name = string.Empty;
            // At least one asset class must be ticked, otherwise the CSV query could match
            // nothing.
            if (this.AssetClasses().Length == 0) this.AddError(AllegroMessage.S10005("資産区分"));
            this.CheckExists(this.AssetListNoFrom, c => AssetList.IsExists(commonData, c, ref name), "資産リストNo（開始）");
            this.CheckExists(this.AssetListNoTo, c => AssetList.IsExists(commonData, c, ref name), "資産リストNo（終了）");
            this.CheckRange(this.AssetListNoFrom, this.AssetListNoTo, "資産リストNo");
            this.CheckExists(this.EmployDeptCodeFrom, c => Dept.IsExists(commonData, c, ref name), "利用部署コード（開始）");
            this.CheckExists(this.EmployDeptCodeTo, c => Dept.IsExists(commonData, c, ref name), "利用部署コード（終了）");
            this.CheckRange(this.EmployDeptCodeFrom, this.EmployDeptCodeTo, "利用部署コード");
            // Both dates are held in the same yyyy/MM/dd form enforced by checkDate.
            this.CheckRange(this.AcquisitionContractDateFrom, this.AcquisitionContractDateTo, "取得・契約日");
        }

        private string checkDate(string value, string item)
        {
            DateTime date;
            // Empty is accepted; otherwise the text must match yyyy/MM/dd exactly, so a one-digit
            // month or day fails.
            if (value.Length > 0 && !DateTime.TryParseExact(value, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                this.AddError(AllegroMessage.S10001(item));
            }
            // The value is stored even when invalid; the error is only recorded.
            return value;
        }
    }

    /// <summary>
    /// ラベル項目（明細行）の入力情報
    /// </summary>
    [Serializable]
    public class IF_FI_FA_13_S02_DtilRowData : RowDataBase
    {
        private string lineNo = string.Empty;
        private string outputNo = string.Empty;
        private string columnSize = string.Empty;

        /// <summary>出力対象種別</summary>
        public string OutputTargetType { get; set; } = string.Empty;
        /// <summary>行番号</summary>
        public string LineNo
        {
            get { return this.lineNo; }
            set { this.lineNo = this.CheckNumber(value, "行番号"); }
        }
        /// <summary>出力順番号</summary>
        public string OutputNo
        {
            get { return this.outputNo; }
            set { this.outputNo = this.CheckNumber(value, "出力順"); }
        }
        /// <summary>出力項目名</summary>
        public string OutputColumnName { get; set; } = string.Empty;
        /// <summary>出力桁数</summary>
        public string ColumnSize
        {
            get { return this.columnSize; }
            set { this.columnSize = this.CheckNumber(value, "出力桁数"); }
        }
        /// <summary>ラベル項目種別（"1":固定項目、"2":分類種類）</summary>
        public string LabelColumnType { get; set; } = string.Empty;
        /// <summary>資産区分</summary>
        public string AssetClass { get; set; } = string.Empty;
        /// <summary>分類種類コード</summary>
        public string ClassTypeCode { get; set; } = string.Empty;

        /// <summary>
        /// 入力チェック（必須・選択できる項目か・出力順の重複）
        /// </summary>
        /// <param name="columnCount">選択できる項目の数</param>
        /// <param name="columnNames">選択できる項目名</param>
        public void Validate(CommonData commonData, int columnCount, string[] columnNames)
        {
            // The output number and size are required, and the column name must be among the first
            // columnCount selectable names.
            if (this.OutputNo.Length == 0) this.AddError(AllegroMessage.S10005("出力順"));
            if (!columnNames.Take(columnCount).Contains(this.OutputColumnName)) this.AddError(AllegroMessage.S10005("出力項目"));
            // int.Parse runs only after the empty test. Sizes of zero or less are rejected, since
            // CsvMainRtn truncates values to this length.
            if (this.ColumnSize.Length == 0) this.AddError(AllegroMessage.S10005("出力桁数"));
            else if (int.Parse(this.ColumnSize) <= 0) this.AddError(AllegroMessage.S10001("出力桁数"));

            // Looks for another line of the same output type with this output number. A new item
            // has no line number, so 0 is used, and because DtilInsert numbers lines from 1, no
            // stored line is excluded.
            if (this.OutputNo.Length > 0 && Db.Scalar(commonData,
                "SELECT 1 FROM label_setting_dtil WHERE output_target_type = @type AND output_no = @no AND line_no <> @line",
                "type", this.OutputTargetType, "no", int.Parse(this.OutputNo), "line", this.LineNo.Length > 0 ? int.Parse(this.LineNo) : 0) != null)
            {
                this.AddError(AllegroMessage.S10004("出力順"));
            }
        }
    }

    /// <summary>
    /// ラベル出力設定のキー（出力対象種別・行番号）
    /// </summary>
    [Serializable]
    public class IF_FI_FA_13_S02_KeyColumn : RowDataBase
    {
        private string outputTargetType = string.Empty;
        private string lineNo = string.Empty;

        /// <summary>出力対象種別（"1" または "2"）</summary>
        public string OutputTargetType
        {
            get { return this.outputTargetType; }
            set
            {
                // Any value other than "1" or "2" records an error, but the value is still stored.
                if (value != "1" && value != "2") this.AddError(AllegroMessage.S10005("出力対象"));
                this.outputTargetType = value;
            }
        }

        /// <summary>行番号</summary>
        public string LineNo
        {
            get { return this.lineNo; }
            set { this.lineNo = this.CheckNumber(value, "行番号"); }
        }
    }
}
