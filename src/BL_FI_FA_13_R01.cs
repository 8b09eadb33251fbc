/*
 * Builds and runs the SQL for the fixed asset list report. Select joins three parts: the recursive
 * department-ancestor prefix, a display-department column, and the FROM/WHERE text from FromWhere.
 * The count screen reuses that same FROM/WHERE, so both see the same rows. Parameters travel as
 * one flat list of name, value pairs that each step appends to. Ancestors must come first in any
 * statement that uses FromWhere, because its department filter reads the anc set. GetClassName is
 * a separate lookup of one line's classification name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Norrivio.Allegro.IF;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    /// 固定資産一覧表 帳票の業務ロジック
    /// </summary>
    public static class BL_FI_FA_13_R01
    {
        /// <summary>部門ごとの上位部門（自部門を含む）</summary>
        internal const string Ancestors =
            "WITH RECURSIVE anc (dept_code, anc_code, anc_level) AS ("
            + " SELECT dept_code, dept_code, dept_level FROM dept"
            + " UNION ALL SELECT anc.dept_code, p.dept_code, p.dept_level FROM anc"
            + " JOIN dept x ON x.dept_code = anc.anc_code JOIN dept p ON p.dept_code = x.parent_dept_code) ";

        /// <summary>
        /// 帳票データを取得する（表示階層の部門、資産台帳番号、明細行番号の順）
        /// </summary>
        public static DataTable Select(CommonData commonData, IF_FI_FA_13_R01_SearchCondition condition)
        {
            // Filled as alternating name, value entries; FromWhere appends to this same list.
            List<object> parameters = new List<object>();
            string dept = DeptColumn(condition);
            string disp = dept;
            // With a display level, each row is reported under its ancestor at that level. If the
            // department has no ancestor at that level, as when it sits above it, COALESCE keeps
            // the department itself. Example: C under B (level 2) under A (level 1) with DispGroup
            // "2" shows C's rows under B, while A's rows stay under A.
            if (condition.DispGroup.Length > 0)
            {
                disp = "COALESCE((SELECT a.anc_code FROM anc a WHERE a.dept_code = " + dept + " AND a.anc_level = @disp_level), " + dept + ")";
                // DispGroup is parsed as an integer level, so when it is non-empty it must hold
                // digits.
                parameters.AddRange(new object[] { "disp_level", int.Parse(condition.DispGroup) });
            }
            // The short-name subquery repeats the display expression, so it names the same
            // department the rows are grouped by. Sorting on disp_dept_code first keeps each
            // display department's lines together.
            string sql = Ancestors
                + "SELECT " + disp + " AS disp_dept_code,"
                + " (SELECT g.dept_short_name FROM dept g WHERE g.dept_code = " + disp + ") AS disp_dept_short_name,"
                + " h.asset_list_no, d.asset_list_dtil_line_no, h.asset_class, h.asset_list_name, d.item_name, d.type,"
                + " d.asset_list_dtil_qt, h.book_dept_code, bd.dept_name AS book_dept_name, d.employ_dept_code,"
                + " ed.dept_name AS employ_dept_name, d.inst_loc_code, il.inst_loc_name, h.supl_code, h.supl_name,"
                + " h.maker_name, d.lending_client_name,"
                + " to_char(h.acquisition_date, 'YYYY/MM/DD') AS acquisition_date,"
                + " to_char(h.depreciation_start_date, 'YYYY/MM/DD') AS depreciation_start_date "
                + FromWhere(condition, parameters)
                + " ORDER BY disp_dept_code, h.asset_list_no, d.asset_list_dtil_line_no";
            return Db.Fill(commonData, sql, parameters.ToArray());
        }

        /// <summary>
        /// 明細行の、指定した分類種類での分類名を返す（分類されていなければ空）
        /// </summary>
        public static string GetClassName(CommonData commonData, string assetListNo, string lineNo, string classTypeCode, string assetClass)
        {
            // Starts empty and is filled by ref; the class row is matched in the class master
            // under the asset class passed in by the caller.
            string className = string.Empty;
            Db.Lookup(commonData, ref className,
                "SELECT k.class_name FROM asset_list_dtil_class c"
                + " JOIN class k ON k.asset_class = @class AND k.class_type_code = c.class_type_code AND k.class_code = c.class_code"
                + " WHERE c.asset_list_no = @no AND c.asset_list_dtil_line_no = @line AND c.class_type_code = @type",
                "class", assetClass, "no", assetListNo, "line", int.Parse(lineNo), "type", classTypeCode);
            return className;
        }

        /// <summary>部門区分で選ぶ部門の列</summary>
        private static string DeptColumn(IF_FI_FA_13_R01_SearchCondition condition)
        {
            // DeptType "1" selects the header's book department; any other value, empty included,
            // selects the line's employing department.
            return condition.DeptType == "1" ? "h.book_dept_code" : "d.employ_dept_code";
        }

        /// <summary>
        /// 検索画面の件数と帳票で共通の FROM と WHERE（Ancestors を前に置くこと）
        /// </summary>
        internal static string FromWhere(IF_FI_FA_13_R01_SearchCondition condition, List<object> parameters)
        {
            string dept = DeptColumn(condition);
            // TRUE seeds the list so the joined WHERE stays valid even when no filter applies.
            List<string> where = new List<string> { "TRUE" };
            if (condition.InstLocCodeFrom.Length > 0) where.Add("d.inst_loc_code >= @inst_loc_from");
            if (condition.InstLocCodeTo.Length > 0) where.Add("d.inst_loc_code <= @inst_loc_to");
            // Matches rows whose chosen department is the given department or any department below
            // it, since anc holds each department's whole upward chain.
            if (condition.DeptCode.Length > 0) where.Add("EXISTS (SELECT 1 FROM anc a WHERE a.dept_code = " + dept + " AND a.anc_code = @dept_code)");
            // All three pairs are added whether or not their filters were, so every name the SQL
            // may use is bound.
            parameters.AddRange(new object[] { "inst_loc_from", condition.InstLocCodeFrom, "inst_loc_to", condition.InstLocCodeTo, "dept_code", condition.DeptCode });

            bool[] ticked = { condition.AssetClassYukei, condition.AssetClassMukei, condition.AssetClassKuri, condition.AssetClassSonota };
            string[] classTypeCodes = { condition.ClassTypeCode1, condition.ClassTypeCode2, condition.ClassTypeCode3, condition.ClassTypeCode4 };
            string[] classCodes = { condition.ClassCode1, condition.ClassCode2, condition.ClassCode3, condition.ClassCode4 };
            // 資産区分が未選択なら固定資産の四区分すべて（リース資産 "5" は含めない）
            where.Add("h.asset_class = ANY(@asset_classes)");
            // Example: only intangible ticked gives ["2"]; nothing ticked gives ["1","2","3","4"].
            parameters.AddRange(new object[] { "asset_classes", Enumerable.Range(1, 4).Where(i => ticked[i - 1] || !ticked.Any(t => t)).Select(i => i.ToString()).ToArray() });
            // Runs once for each ticked asset class that has a class type. Lines of that asset
            // class must carry that class type, and also the class code when one is given. Lines
            // of other asset classes pass through the <> test untouched.
            for (int i = 1; i <= 4; i++)
            {
                if (!ticked[i - 1] || classTypeCodes[i - 1].Length == 0) continue;
                where.Add("(h.asset_class <> '" + i + "' OR EXISTS (SELECT 1 FROM asset_list_dtil_class c"
                    + " WHERE c.asset_list_no = d.asset_list_no AND c.asset_list_dtil_line_no = d.asset_list_dtil_line_no"
                    + " AND c.class_type_code = @class_type" + i
                    + (classCodes[i - 1].Length > 0 ? " AND c.class_code = @class_code" + i : string.Empty) + "))");
                // The class code pair is added even when the code is empty and absent from the
                // SQL.
                parameters.AddRange(new object[] { "class_type" + i, classTypeCodes[i - 1], "class_code" + i, classCodes[i - 1] });
            }

            if (condition.AssetTypeCode.Length > 0) where.Add("h.asset_type_code = @asset_type");
            if (condition.AssetGrpCode.Length > 0) where.Add("h.asset_group_code = @asset_group");
            // The project filter is switched on by the code alone but needs both the code and the
            // serial number to match.
            if (condition.ProjectCode.Length > 0) where.Add("h.proj_code = @proj_code AND h.proj_sr_no = @proj_sr_no");
            if (condition.AssetObjectType.Length > 0) where.Add("h.asset_object_type = @object_type");
            parameters.AddRange(new object[] { "asset_type", condition.AssetTypeCode, "asset_group", condition.AssetGrpCode,
                "proj_code", condition.ProjectCode, "proj_sr_no", condition.ProjectNo, "object_type", condition.AssetObjectType });

            // LEFT JOINs keep lines whose department or location codes have no master row; their
            // names come back null.
            return "FROM asset_list h JOIN asset_list_dtil d ON d.asset_list_no = h.asset_list_no"
                + " LEFT JOIN dept bd ON bd.dept_code = h.book_dept_code"
                + " LEFT JOIN dept ed ON ed.dept_code = d.employ_dept_code"
                + " LEFT JOIN inst_loc il ON il.inst_loc_code = d.inst_loc_code"
                + " WHERE " + string.Join(" AND ", where);
        }
    }
}
