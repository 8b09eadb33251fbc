/*
 * Static lookups over the asset module's master tables and report settings. Each existence check
 * builds a parameterized SELECT and passes it to Db.Lookup, with parameter names and values given
 * as alternating arguments. The method returns that call's boolean and passes the caller's name
 * variable through by ref. Dependent masters take their parent keys as well: a class type is keyed
 * by asset class, and a class by asset class plus class type. Project input is first split into
 * code and SR number by Divide, while the currency and report-setting readers convert the result
 * of Db.Scalar.
 */
using System;

namespace Norrivio.Allegro.CM.MS
{
    /// <summary>設置場所マスタ</summary>
    public static class InstLoc
    {
        /// <summary>設置場所の存在チェック（名称を返す）</summary>
        public static bool IsExists(CommonData commonData, string instLocCode, ref string instLocName)
        {
            return Db.Lookup(commonData, ref instLocName,
                "SELECT inst_loc_name FROM inst_loc WHERE inst_loc_code = @code", "code", instLocCode);
        }
    }

    /// <summary>部門マスタ</summary>
    public static class Dept
    {
        /// <summary>部門の存在チェック（名称を返す）</summary>
        public static bool IsExists(CommonData commonData, string deptCode, ref string deptName)
        {
            return Db.Lookup(commonData, ref deptName,
                "SELECT dept_name FROM dept WHERE dept_code = @code", "code", deptCode);
        }

        /// <summary>基準日（yyyy/MM/dd）に有効な部門の存在チェック（名称を返す）</summary>
        public static bool IsExists(CommonData commonData, string deptCode, ref string deptName, string date)
        {
            // Both bounds are compared after casting the yyyy/MM/dd string to a date, and a null
            // valid_to means the department has no end. With date "2024/01/15", a row valid from
            // 2023/04/01 with no valid_to matches, while one ending 2023/12/31 does not.
            return Db.Lookup(commonData, ref deptName,
                "SELECT dept_name FROM dept WHERE dept_code = @code AND valid_from <= @date::date AND (valid_to IS NULL OR valid_to >= @date::date)",
                "code", deptCode, "date", date);
        }
    }

    /// <summary>資産種類マスタ</summary>
    public static class AssetType
    {
        /// <summary>
        /// 資産種類の存在チェック（名称を返す。他の出力は本モジュールのマスタに持たないため空）
        /// </summary>
        public static bool IsExists(CommonData commonData, string assetTypeCode, ref string assetTypeName,
            ref string subName1, ref string subName2, ref string subName3)
        {
            // The three sub-names are cleared before the lookup, so callers get empty strings
            // whether or not the code exists.
            subName1 = subName2 = subName3 = string.Empty;
            return Db.Lookup(commonData, ref assetTypeName,
                "SELECT asset_type_name FROM asset_type WHERE asset_type_code = @code", "code", assetTypeCode);
        }
    }

    /// <summary>分類種類マスタ（資産区分 "1"〜"4" ごと）</summary>
    public static class ClassType
    {
        /// <summary>
        /// 分類種類の存在チェック（名称を返す。他の出力は本モジュールのマスタに持たないため空）
        /// </summary>
        public static bool IsExists(CommonData commonData, string assetClass, string classTypeCode,
            ref string classTypeName, ref string subName1, ref string subName2)
        {
            // These outputs are cleared up front, as in AssetType, so they are always empty.
            subName1 = subName2 = string.Empty;
            // Class type codes repeat across asset classes "1" to "4", so the asset class is part
            // of the key.
            return Db.Lookup(commonData, ref classTypeName,
                "SELECT class_type_name FROM class_type WHERE asset_class = @class AND class_type_code = @code",
                "class", assetClass, "code", classTypeCode);
        }
    }

    /// <summary>分類マスタ（資産区分・分類種類ごと）</summary>
    public static class Class
    {
        /// <summary>
        /// 分類の存在チェック（名称を返す。他の出力は本モジュールのマスタに持たないため空）
        /// </summary>
        public static bool IsExists(CommonData commonData, string assetClass, string classTypeCode, string classCode,
            ref string className, ref string subName)
        {
            subName = string.Empty;
            // A class is identified by all three keys together, because the same class code may
            // appear under another asset class or class type.
            return Db.Lookup(commonData, ref className,
                "SELECT class_name FROM class WHERE asset_class = @class AND class_type_code = @type AND class_code = @code",
                "class", assetClass, "type", classTypeCode, "code", classCode);
        }
    }

    /// <summary>資産グループマスタ</summary>
    public static class AssetGroup
    {
        /// <summary>資産グループの存在チェック（名称を返す）</summary>
        public static bool IsExists(CommonData commonData, string assetGroupCode, ref string assetGroupName)
        {
            return Db.Lookup(commonData, ref assetGroupName,
                "SELECT asset_group_name FROM asset_group WHERE asset_group_code = @code", "code", assetGroupCode);
        }
    }

    /// <summary>資産リスト（資産台帳）</summary>
    public static class AssetList
    {
        /// <summary>資産リストの存在チェック（名称を返す）</summary>
        public static bool IsExists(CommonData commonData, string assetListNo, ref string assetListName)
        {
            return Db.Lookup(commonData, ref assetListName,
                "SELECT asset_list_name FROM asset_list WHERE asset_list_no = @no", "no", assetListNo);
        }
    }

    /// <summary>プロジェクトマスタ</summary>
    public static class Proj
    {
        /// <summary>
        /// プロジェクトの存在チェック。入力はコード＋SRNo(2桁)、コード-SRNo のいずれか。
        /// </summary>
        public static bool IsExists(CommonData commonData, string combinationCode, byte codeLength,
            ref string projName, string date)
        {
            string code;
            string srNo;
            // Input that cannot be split clears the name and returns false without querying.
            if (!Divide(combinationCode, codeLength, out code, out srNo))
            {
                projName = string.Empty;
                return false;
            }
            return Db.Lookup(commonData, ref projName,
                "SELECT proj_name FROM proj WHERE proj_code = @code AND proj_sr_no = @srno", "code", code, "srno", srNo);
        }

        /// <summary>
        /// 入力をプロジェクトコードとSRNoに分ける。形式が合わなければfalse。
        /// </summary>
        internal static bool Divide(string combinationCode, byte codeLength, out string code, out string srNo)
        {
            // With a split limit of 3, any extra dashes stay in a third part. Input like "A-01-X"
            // therefore has three parts and matches neither accepted form.
            string[] parts = combinationCode.Split(new char[] { '-' }, 3);
            code = string.Empty;
            srNo = string.Empty;
            // In the undashed form, the input is exactly codeLength characters of code followed by
            // two of SR number. With codeLength 6, "ABC12301" splits into "ABC123" and "01".
            if (parts.Length == 1 && parts[0].Length == codeLength + 2)
            {
                code = parts[0].Substring(0, codeLength);
                srNo = parts[0].Substring(codeLength, 2);
            }
            else if (parts.Length == 2 && parts[0].Length > 0 && parts[0].Length <= codeLength && parts[1].Length == 2)
            {
                // In the dashed form, the code may be shorter than codeLength but not empty, and
                // the SR number must be two characters. With codeLength 6, "ABC-01" gives "ABC"
                // and "01", while "ABCDEFG-01" fails.
                code = parts[0];
                srNo = parts[1];
            }
            // Success means a non-empty code. A codeLength of 0 therefore always fails, because
            // the undashed branch then takes an empty code.
            return code.Length > 0;
        }
    }

    /// <summary>通貨マスタ</summary>
    public static class Cur
    {
        /// <summary>通貨の小数点以下桁数（通貨がなければ例外）</summary>
        public static string GetDecimalDigit(CommonData commonData, string currencyCode)
        {
            return Db.Scalar(commonData, "SELECT decimal_digit FROM currency WHERE cur_code = @code", "code", currencyCode).ToString();
        }
    }

    /// <summary>帳票設定</summary>
    public static class Report
    {
        /// <summary>印刷ダイアログを表示するか</summary>
        public static bool ShowsPrintDialog(CommonData commonData, string reportId, Norrivio.Allegro.Report.ScreenType screenType)
        {
            // The setting is keyed by report and screen type, and the enum is passed as its int
            // value. Only a value whose string form is "1" gives true. Convert.ToString turns a
            // null result into an empty string, so a null also gives false.
            return Convert.ToString(Db.Scalar(commonData,
                "SELECT shows_print_dialog FROM report_setting WHERE report_id = @id AND screen_type = @type",
                "id", reportId, "type", (int)screenType)) == "1";
        }

        /// <summary>印刷可能件数</summary>
        public static int GetPrintableCount(CommonData commonData, string reportId, Norrivio.Allegro.Report.ScreenType screenType)
        {
            // Convert.ToInt32 turns a null result into 0.
            return Convert.ToInt32(Db.Scalar(commonData,
                "SELECT printable_count FROM report_setting WHERE report_id = @id AND screen_type = @type",
                "id", reportId, "type", (int)screenType));
        }
    }
}
