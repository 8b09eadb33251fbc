/*
 * Tests the label screen's CSV output by driving the page through a Browser, then fetching the
 * file with a second GET carrying CsvDataDown=1. Each test starts from reset data plus the
 * settings the screen tests save. Execute stores the CSV and points the downloadFrame at that URL,
 * so a download only has content after an Execute on the same browser. The tests also cover the
 * row-count confirmation, condition errors, saving the conditions under an update-time check, and
 * Close removing the stored file.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace FI_FA_13.Tests
{
    /// <summary>FI_FA_13_S02: Execute writes the label CSV, saves the conditions, downloads in Shift-JIS; Close.</summary>
    public class FI_FA_13_S02CsvTests
    {
        /// <summary>
        /// Shares the page path with the screen tests, so both classes drive the same page.
        /// </summary>
        private const string Page = FI_FA_13_S02Tests.Page;
        /// <summary>
        /// Downloads go through this same browser as the postbacks, so they see what Execute stored
        /// for it.
        /// </summary>
        private readonly Browser browser = new Browser();

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from reset data with
        /// saved targets 1 and 2.
        /// </summary>
        public FI_FA_13_S02CsvTests()
        {
            Data.Reset();
            FI_FA_13_S02Tests.SaveSettings();
        }

        /// <summary>
        /// Returns the raw response so tests can check the disposition header, the bytes and the
        /// status code.
        /// </summary>
        private HttpResponseMessage download()
        {
            return this.browser.Send(new HttpRequestMessage(HttpMethod.Get, Page + "?CsvDataDown=1"));
        }

        [Fact]
        public void Execute_writes_the_csv_of_the_saved_columns_and_the_download_gives_it_in_Shift_JIS()
        {
            // Widens every column to 20 so no value is cut and the values show whole.
            Data.Exec("UPDATE label_setting_dtil SET column_size = 20");
            // A stored value with a comma, a double quote or a line break stays one quoted value.
            Data.Exec("UPDATE asset_list_dtil SET item_name = E'ノート,\"PC\"\\n本体' WHERE item_name = 'ノートPC本体'");
            WebForm page = this.browser.Get(Page).Click("ExecuteButton");
            Assert.Equal("CSVファイルを出力しました。", page.Text("MessageLabel"));
            Assert.Equal("FI_FA_13_S02.aspx?CsvDataDown=1", WebForm.Attr(page.Tag("downloadFrame"), "src"));

            HttpResponseMessage response = this.download();
            Assert.Equal("attachment", response.Content.Headers.ContentDisposition.DispositionType);
            Assert.Equal("AssetAdminLabelData.csv", response.Content.Headers.ContentDisposition.FileName);
            // Reads the body as Shift-JIS. The header row holds only the column names in output
            // order, while each data line ends with a trailing comma. The changed name becomes
            // "ノート,""PC""\n本体": it is quoted, its inner quotes are doubled, and the line break
            // stays inside the quotes.
            string csv = Encoding.GetEncoding(932).GetString(response.Content.ReadAsByteArrayAsync().Result);
            Assert.Equal("耐用区分,品名\n器具備品,ドッキングステーション,\n器具備品,\"ノート,\"\"PC\"\"\n本体\",\n", csv);

            // The next postback does not download again.
            Assert.Null(WebForm.Attr(page.Post("").Tag("downloadFrame"), "src"));
        }

        [Fact]
        public void Nothing_matching_gives_FI_FA_S10002_and_a_cut_value_FI_FA_S10003()
        {
            WebForm page = this.browser.Get(Page);
            // A start date later than all stored data leaves nothing to output, so no download
            // frame is set.
            WebForm none = page.Click("ExecuteButton", "AcquisitionContractDateFromDate", "2030/01/01");
            Assert.Equal("出力条件に合うデータがありません。", none.Text("MessageLabel"));
            Assert.Null(WebForm.Attr(none.Tag("downloadFrame"), "src"));

            // Without that date, the saved sizes apply: 品名 has size 4, so ドッキングステーション becomes ドッキン
            // and ノートPC本体 becomes ノートP.
            WebForm cut = page.Click("ExecuteButton");
            Assert.Equal("出力桁数を超えたデータがあります。桁数で切り捨てて出力しました。", cut.Text("MessageLabel"));
            string csv = Encoding.GetEncoding(932).GetString(this.download().Content.ReadAsByteArrayAsync().Result);
            Assert.Equal("耐用区分,品名\n器具備品,ドッキン,\n器具備品,ノートP,\n", csv);
        }

        [Fact]
        public void Over_500_lines_asks_first_and_outputs_on_the_second_pass()
        {
            Data.Exec("INSERT INTO asset_list_dtil (asset_list_no, asset_list_dtil_line_no, item_name, employ_dept_code)"
                + " SELECT 'A001', n, '追加' || n, 'D111' FROM generate_series(3, 501) n");
            // Over 500 rows, the first Execute only emits a confirm script that clicks
            // ExecuteButton again. It also marks PostCountHidden with R, and no file is offered
            // yet.
            WebForm page = this.browser.Get(Page).Click("ExecuteButton");
            Assert.Contains("confirm(\"出力対象データが501件あります。\\n出力を実行しますか？\")", page.Html);
            Assert.Contains("document.getElementById(\"ExecuteButton\").click();", page.Html);
            Assert.Equal("R", page.Fields["PostCountHidden"]);
            Assert.Null(WebForm.Attr(page.Tag("downloadFrame"), "src"));

            // The second click carries R back, so the output runs without asking, and the hidden
            // field is cleared.
            page = page.Click("ExecuteButton");
            Assert.Equal("FI_FA_13_S02.aspx?CsvDataDown=1", WebForm.Attr(page.Tag("downloadFrame"), "src"));
            Assert.Equal(string.Empty, page.Fields["PostCountHidden"]);
        }

        [Fact]
        public void Condition_errors_stop_with_their_message()
        {
            WebForm page = this.browser.Get(Page);
            // Dashes instead of slashes fail the date format check, and nothing is output.
            WebForm error = page.Click("ExecuteButton", "AcquisitionContractDateFromDate", "2026-01-01");
            Assert.Equal("取得・契約日（開始）の入力形式が正しくありません。", error.Text("MessageLabel"));
            Assert.Null(WebForm.Attr(error.Tag("downloadFrame"), "src"));

            // Several errors join into one message. Unticking the only ticked class gives the
            // empty-class error first, then the range error follows for From A002 above To A001.
            error = page.Click("ExecuteButton", "AssetListNoFromText", "A002", "AssetListNoToText", "A001", "AssetClassTangibleFixedFlgCheck", null);
            Assert.Equal("資産区分を入力してください。資産リストNoの範囲指定が正しくありません。", error.Text("MessageLabel"));
        }

        [Fact]
        public void Execute_saves_the_conditions_inserting_first_then_updating_checked_by_the_update_time()
        {
            // Removing target 1's saved conditions makes the first Execute insert them and the
            // second one update them.
            Data.Exec("DELETE FROM label_setting WHERE output_target_type = '1'");
            WebForm page = this.browser.Get(Page).Click("ExecuteButton", "AssetClassTangibleFixedFlgCheck", "on", "AssetListNoToText", "A001");
            Assert.Equal("出力桁数を超えたデータがあります。桁数で切り捨てて出力しました。", page.Text("MessageLabel"));
            page = page.Click("ExecuteButton", "EmployDeptCodeFromText", "D12");
            Assert.Equal("出力桁数を超えたデータがあります。桁数で切り捨てて出力しました。", page.Text("MessageLabel"));

            // A fresh browser reads back the stored conditions as the two Executes left them.
            WebForm reopened = new Browser().Get(Page);
            Assert.Contains("checked=", reopened.Tag("AssetClassTangibleFixedFlgCheck"));
            Assert.Equal("", reopened.Fields["AssetListNoFromText"]);
            Assert.Equal("A001", reopened.Fields["AssetListNoToText"]);
            Assert.Equal("D12", reopened.Fields["EmployDeptCodeFromText"]);

            // Moving the stored update time past the one the page loaded makes the next save
            // refused, so the department stays D12.
            Data.Exec("UPDATE label_setting SET prg_update_datetime = LOCALTIMESTAMP");
            page = page.Click("ExecuteButton", "EmployDeptCodeFromText", "D111");
            Assert.Equal("他のユーザーによって更新されています。再度表示してください。", page.Text("MessageLabel"));
            Assert.Equal("D12", Data.Scalar("SELECT employ_dept_code_from FROM label_setting WHERE output_target_type = '1'"));
        }

        [Fact]
        public void Close_removes_the_stored_csv_and_closes_the_window()
        {
            WebForm page = this.browser.Get(Page).Click("ExecuteButton");
            Assert.Equal(HttpStatusCode.OK, this.download().StatusCode);

            // Close answers with a window.close script and removes the stored CSV, so the same
            // download no longer returns OK.
            page = page.Click("CloseButton");
            Assert.Contains("window.close();", page.Html);
            Assert.NotEqual(HttpStatusCode.OK, this.download().StatusCode);
        }
    }
}
