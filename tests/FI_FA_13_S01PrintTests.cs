/*
 * Drives the condition page FI_FA_13_S01 through its Preview and Print buttons and checks what
 * comes back. The checks cover the query handed to CM_openModalDialog, the message label, the
 * focus, and the registered viewer script. They also cover the two-pass confirmation for large
 * outputs, which is tracked in postCountHidden: the first click over the limit asks, and a second
 * click with the flag still set prints.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FI_FA_13.Tests
{
    /// <summary>FI_FA_13_S01: Preview and Print check the conditions, count the rows and open the report.</summary>
    public class FI_FA_13_S01PrintTests
    {
        private const string Page = "FI_FA_13_S01.aspx";

        public FI_FA_13_S01PrintTests()
        {
            // A new instance per test means the seed data, including report_setting, is reset for
            // each test.
            Data.Reset();
        }

        /// <summary>The query that the registered Preview script hands to CM_openModalDialog.</summary>
        public static string PreviewQuery(WebForm page)
        {
            // Returns the second argument of CM_openModalDialog("FI_FA_13_R01", ...), or an empty
            // string when no such script was registered. Tests use that empty result to assert
            // that no report opened.
            return Regex.Match(page.Html, "CM_openModalDialog\\(\"FI_FA_13_R01\",\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void Preview_with_matching_rows_opens_the_report_with_the_conditions()
        {
            // The checkbox has to be ticked first, because the class type and class boxes stay
            // disabled until it is on. Then the class type is posted before the class.
            WebForm page = new Browser().Get(Page).Post("AssetClassYukeiCheckBox", "", "AssetClassYukeiCheckBox", "on");
            page = page.Post("ClassTypeCodeText1", "", "ClassTypeCodeText1", "CT1");
            page = page.Post("ClassCodeText1", "", "ClassCodeText1", "C01");
            // The output class type is set in the same post as the button click.
            page = page.Click("PreviewButton", "Output1ClassTypeCodeText1", "CT2");

            string query = PreviewQuery(page);
            // The query starts with PrevTerm=ReportPrint, which selects the viewer leg, followed
            // by the keys in the same order as the base query in the R01 tests.
            Assert.StartsWith("PrevTerm=ReportPrint&InstLocCodeFrom=&", query);
            Assert.Contains("&DeptType=1&", query);
            Assert.Contains("&AssetClassTangible=True&AssetClassIntangible=False&", query);
            Assert.Contains("&ClassTypeCodeTangible=CT1&", query);
            Assert.Contains("&ClassCodeTangible=C01&", query);
            Assert.Contains("&AssetObjectType=1&Output1ClassTypeCode1=CT2&", query);
            Assert.Equal(string.Empty, page.Text("MessageLabel"));
        }

        [Fact]
        public void No_matching_rows_shows_R00002()
        {
            // Object type 2 matches no seed rows, so no dialog opens and focus returns to the
            // button that was pressed.
            WebForm page = new Browser().Get(Page).Click("PreviewButton", "AssetObjectTypeRadioButtonList", "2");
            Assert.Equal("印刷対象データがありません。", page.Text("MessageLabel"));
            Assert.Equal(string.Empty, PreviewQuery(page));
            Assert.Equal("PreviewButton", page.Focus);
        }

        [Fact]
        public void Over_the_printable_count_asks_first_and_prints_on_the_second_pass_only_after_OK()
        {
            // Limits output to 2 rows while the default conditions match 3, which forces the
            // confirmation.
            Data.Exec("UPDATE report_setting SET printable_count = 2");
            WebForm page = new Browser().Get(Page).Click("PreviewButton");
            // The confirm text carries the row count. On OK, the script clicks the same button
            // again.
            Assert.Contains("confirm(\"出力対象データが3件あります。\\n出力を実行しますか？\")", page.Html);
            Assert.Contains("document.getElementById(\"PreviewButton\").click();", page.Html);
            // "R" marks that the question has already been asked for this pass.
            Assert.Equal("R", page.Fields["postCountHidden"]);
            Assert.Equal(string.Empty, PreviewQuery(page));

            // OK: the script clicks the button again with the flag still "R".
            WebForm printed = page.Click("PreviewButton");
            Assert.NotEqual(string.Empty, PreviewQuery(printed));
            Assert.Equal(string.Empty, printed.Fields["postCountHidden"]);

            // Cancel: the script clears the flag, so the next click asks again.
            WebForm asked = page.Click("PreviewButton", "postCountHidden", "");
            Assert.Contains("confirm(", asked.Html);
            Assert.Equal(string.Empty, PreviewQuery(asked));
        }

        [Fact]
        public void A_project_or_condition_error_stops_with_its_message()
        {
            // "PRJ1" is not a well-formed combined project code. Print stops, keeps the focus on
            // its button, and registers no viewer script.
            WebForm page = new Browser().Get(Page).Post("ProjectCodeText", "", "ProjectCodeText", "PRJ1").Click("PrintButton");
            Assert.Equal("プロジェクトの入力形式が正しくありません。", page.Text("MessageLabel"));
            Assert.Equal("PrintButton", page.Focus);
            Assert.DoesNotContain("arv_ControlLoaded", page.Html);

            // From L03 to L01 is a reversed range, so no dialog query is produced.
            page = new Browser().Get(Page).Click("PreviewButton", "InstLocCodeFromText", "L03", "InstLocCodeToText", "L01");
            Assert.Equal("設置場所コードの範囲指定が正しくありません。", page.Text("MessageLabel"));
            Assert.Equal(string.Empty, PreviewQuery(page));

            // An unknown output class type 2 for tangible assets stops the preview with an
            // existence error.
            page = new Browser().Get(Page).Click("PreviewButton", "Output2ClassTypeCodeText1", "ZZ");
            Assert.Equal("出力分類種類2（有形固定資産）が存在しません。", page.Text("MessageLabel"));
        }

        [Fact]
        public void Print_registers_the_viewer_script_and_shows_R00001()
        {
            // The combined code PRJ001-01 is split into ProjCode=PRJ001 and ProjSrNo=01 in the
            // viewer's DataPath.
            WebForm page = new Browser().Get(Page).Click("PrintButton", "ProjectCodeText", "PRJ001-01");
            // Print registers a script that points the viewer at the print leg, rather than
            // opening the Preview dialog.
            Assert.Contains("sub arv_ControlLoaded()", page.Html);
            Assert.Contains("Form1.arv.DataPath = \"FI_FA_13_R01.aspx?PrintTerm=ReportPrint&", page.Html);
            Assert.Contains("&ProjCode=PRJ001&ProjSrNo=01&", page.Html);
            Assert.Equal("印刷中…", page.Text("MessageLabel"));
        }
    }
}
