/*
 * Tests the report page FI_FA_13_R01 over HTTP. Each test resets the data, builds the condition
 * query that S01 sends with a few keys changed, and reads the print leg's text output. That output
 * has one line per report section, starting with the section name, with values separated by tabs.
 * The tests cover the viewer leg handing every key to the print leg, header and detail contents,
 * department filtering and grouping at a display level, and failures that are logged while the
 * response still completes.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace FI_FA_13.Tests
{
    /// <summary>FI_FA_13_R01: the report page builds the fixed-asset report from the query.</summary>
    public class FI_FA_13_R01Tests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Data.Reset restores the seed rows before
        /// each one, including the company and table changes a test makes.
        /// </summary>
        public FI_FA_13_R01Tests()
        {
            Data.Reset();
        }

        /// <summary>The query S01's Preview hands on, with some conditions changed.</summary>
        private static string query(params string[] changes)
        {
            // Every key is present, in the order S01 sends them. Most are empty, with DeptType=1
            // and AssetObjectType=1 as the defaults.
            string query = "InstLocCodeFrom=&InstLocCodeTo=&DeptType=1&DeptLevel=&DeptCode=&DispDeptLevel=&AssetTypeCode="
                + "&AssetClassTangible=False&AssetClassIntangible=False&AssetClassDeferred=False&AssetClassOthers=False"
                + "&ClassTypeCodeTangible=&ClassTypeCodeIntangible=&ClassTypeCodeDeferred=&ClassTypeCodeOthers="
                + "&ClassCodeTangible=&ClassCodeIntangible=&ClassCodeDeferred=&ClassCodeOthers=&AssetGroupNo=&ProjCode=&ProjSrNo="
                + "&AssetObjectType=1&Output1ClassTypeCode1=&Output2ClassTypeCode1=&Output3ClassTypeCode1=&Output1ClassTypeCode2="
                + "&Output2ClassTypeCode2=&Output3ClassTypeCode2=&Output1ClassTypeCode3=&Output2ClassTypeCode3=&Output3ClassTypeCode3="
                + "&Output1ClassTypeCode4=&Output2ClassTypeCode4=&Output3ClassTypeCode4=";
            for (int i = 0; i < changes.Length; i += 2)
            {
                // The (^|&) anchor keeps a key from matching inside a longer one: "DeptLevel"
                // leaves DispDeptLevel alone. $1 keeps the separator. A key missing from the query
                // matches nothing and is silently ignored.
                query = Regex.Replace(query, "(^|&)" + changes[i] + "=[^&]*", "$1" + changes[i] + "=" + WebUtility.UrlEncode(changes[i + 1]));
            }
            return query;
        }

        private static string[] report(string query, HttpStatusCode status = HttpStatusCode.OK)
        {
            // PrintTerm=ReportPrint selects the leg that produces the report itself rather than
            // the viewer page.
            HttpResponseMessage response = new Browser().Send(new HttpRequestMessage(HttpMethod.Get, "FI_FA_13_R01.aspx?PrintTerm=ReportPrint&" + query));
            Assert.Equal(status, response.StatusCode);
            // Blank lines are dropped, so lines[0] is the PageHeader line and the last line is the
            // footer.
            return response.Content.ReadAsStringAsync().Result.Split('\n').Where(l => l.Length > 0).ToArray();
        }

        private static string[] details(string[] lines) => lines.Where(l => l.StartsWith("Detail:")).ToArray();

        [Fact]
        public void The_viewer_leg_points_back_at_the_print_leg_with_every_key()
        {
            // Turning on the project flag makes the project condition appear in the header that is
            // checked below.
            Data.Exec("UPDATE company SET proj_implement_flg = '1'");
            WebForm page = new Browser().Get("FI_FA_13_R01.aspx?PrevTerm=ReportPrint&"
                + query("AssetClassTangible", "True", "ProjCode", "PRJ001", "ProjSrNo", "01", "Output1ClassTypeCode1", "CT2"));
            Assert.Equal("印刷中…", page.Text("MessageLabel"));
            // The DataPath inside the page is HTML-encoded (for example, & as &amp;), so it is
            // decoded before being sent back as a query.
            string dataPath = WebUtility.HtmlDecode(Regex.Match(page.Html, "Form1.arv.DataPath = \"FI_FA_13_R01.aspx\\?([^\"]*)\"").Groups[1].Value);
            Assert.StartsWith("PrintTerm=ReportPrint&", dataPath);

            // The print leg reads every key: it answers with the report for these conditions.
            string[] lines = report(dataPath.Substring("PrintTerm=ReportPrint&".Length));
            // The project prints as code and serial joined by a hyphen, followed by its name. This
            // proves that ProjCode and ProjSrNo both reached the print leg.
            Assert.Contains("PRJ001-01\t基幹更新", lines[0]);
            Assert.Equal(2, details(lines).Length);
        }

        [Fact]
        public void The_print_leg_returns_the_header_names_and_a_line_per_asset_line_with_its_class_names()
        {
            string[] lines = report(query("InstLocCodeFrom", "L01", "InstLocCodeTo", "L02", "AssetTypeCode", "T1",
                "AssetClassTangible", "True", "ClassTypeCodeTangible", "CT1", "ClassCodeTangible", "C01",
                "Output1ClassTypeCode1", "CT2", "Output2ClassTypeCode1", "CT1"));

            Assert.StartsWith("PageHeader:\t固定資産一覧表\t", lines[0]);
            // Each end of the location range shows its code followed by its looked-up name, with ～
            // between the two ends.
            Assert.Contains("\tL01\t本社1F\t～\tL02\t本社2F\t", lines[0]);
            // DeptType=1 from the base query appears as the book-department wording.
            Assert.Contains("\t計上部門\t", lines[0]);
            Assert.Contains("\tT1\tパソコン\t", lines[0]);
            // Checkboxes render as [x] when ticked and [ ] when not, so only the tangible class
            // shows as ticked here.
            Assert.Contains("\t[x]有形固定資産\t[ ]無形固定資産\t", lines[0]);
            Assert.Contains("\tCT1\t耐用年数区分\tC01\t器具備品\t", lines[0]);
            // Output1ClassTypeCode1=CT2 and Output2ClassTypeCode1=CT1 print in that order, each
            // with its name.
            Assert.Contains("\tCT2\t用途区分\tCT1\t耐用年数区分\t", lines[0]);
            // The location range L01 to L02 keeps both lines of A001. The class-name columns come
            // last in each detail line.
            Assert.Equal(new[]
            {
                "Detail:\tA001\t1\tノートPC\t有形固定資産\tノートPC本体\tX-1\t1\tD111\t経理課\tD111\t経理課\tL01\t本社1F\tS01\t購入商事\tメーカーA\t2026/04/01\t2026/04/01\t事務用\t器具備品",
                "Detail:\tA001\t2\tノートPC\t有形固定資産\tドッキングステーション\tX-2\t2\tD111\t経理課\tD12\t営業部\tL02\t本社2F\tS01\t購入商事\tメーカーA\t2026/04/01\t2026/04/01\t器具備品",
            }, details(lines));
            Assert.Equal("PageFooter:\t株式会社ノリヴィオ", lines.Last());

            // Without the project flag the project is not shown even when given.
            Data.Exec("UPDATE company SET proj_implement_flg = '0'");
            // With the flag off, the project header and name are absent even though ProjCode and
            // ProjSrNo are given.
            lines = report(query("ProjCode", "PRJ001", "ProjSrNo", "01"));
            Assert.DoesNotContain("プロジェクト", lines[0]);
            Assert.DoesNotContain("基幹更新", lines[0]);
        }

        [Fact]
        public void A_department_keeps_itself_and_those_below_grouped_at_the_display_level()
        {
            // Book department D11 keeps D111 (below it) but not D12; lease L001 is left out by the ticked classes.
            string[] lines = report(query("DeptCode", "D11", "AssetClassTangible", "True", "AssetClassIntangible", "True"));
            // Takes fields 1 and 2 of each detail. For example, "Detail:\tA001\t1\t..." becomes
            // "A001\t1".
            Assert.Equal(new[] { "A001\t1", "A001\t2" }, details(lines).Select(l => string.Join("\t", l.Split('\t').Skip(1).Take(2))));

            // Employing departments grouped at level 2: D111 falls under D11, D12 stands as itself.
            lines = report(query("DeptType", "2", "DispDeptLevel", "2"));
            // At display level 2, D111 is grouped under D11, while D12 is already at that level
            // and forms its own group.
            Assert.Equal(new[] { "GroupHeader1:\tD11\t管理", "GroupHeader1:\tD12\t営業" }, lines.Where(l => l.StartsWith("GroupHeader1:")));
            Assert.Equal(new[] { "A001", "A001", "A002" }, details(lines).Select(l => l.Split('\t')[1]));
        }

        [Fact]
        public void Report_and_condition_errors_are_logged_and_the_response_still_ends()
        {
            // Lines already in the log are counted so that only the lines this test adds are
            // checked.
            string log = Path.Combine(Data.Root, "src", "App_Data", "allegro.log");
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;

            // Hiding the class table makes the report's class lookup fail, giving a 500 status.
            // The finally block renames it back even if report throws.
            Data.Exec("ALTER TABLE class RENAME TO class_hidden");
            string[] lines;
            try
            {
                lines = report(query("AssetClassTangible", "True", "Output1ClassTypeCode1", "CT1"), HttpStatusCode.InternalServerError);
            }
            finally
            {
                Data.Exec("ALTER TABLE class_hidden RENAME TO class");
            }
            Assert.Empty(lines);
            // A non-numeric display level is a condition error: the status stays OK but the body
            // is empty.
            Assert.Empty(report(query("DispDeptLevel", "X")));

            string[] added = File.ReadAllLines(log).Skip(before).ToArray();
            // One log line is expected per failure: first the report error, then the condition
            // message.
            Assert.Equal(2, added.Length);
            // Each log line holds the date and time, the level, the user and the message,
            // separated by tabs.
            Assert.Matches("^\\d{4}/\\d\\d/\\d\\d \\d\\d:\\d\\d:\\d\\d\tError\tuser01\t帳票作成エラー：", added[0]);
            Assert.Contains("表示階層の入力形式が正しくありません。", added[1]);
        }
    }
}
