/*
 * Tests the label settings screen: loading saved conditions, switching the output target,
 * refreshing the column list, name lookups, and adding, editing, updating and deleting grid rows.
 * It also covers update-time conflicts, validation errors and leaving edit mode. SaveSettings
 * seeds label_setting and label_setting_dtil and is shared with the CSV tests; tests that skip it
 * see only the reset data. The helpers read the returned HTML with regular expressions: Rows
 * flattens the DataGrid1 rows, and Names finds the generated names of controls inside grid rows.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace FI_FA_13.Tests
{
    /// <summary>FI_FA_13_S02: the label settings screen loads, lists columns and edits its rows.</summary>
    public class FI_FA_13_S02Tests
    {
        /// <summary>
        /// The CSV tests reuse this path, and the download URL appends its query to it.
        /// </summary>
        public const string Page = "FI_FA_13_S02.aspx";

        public FI_FA_13_S02Tests()
        {
            // Every instance resets the data, so saved settings exist only in tests that call
            // SaveSettings.
            Data.Reset();
        }

        /// <summary>Saved settings: target 1 with the tangible class, two label columns; target 2 with one.</summary>
        internal static void SaveSettings()
        {
            Data.Exec("INSERT INTO label_setting VALUES ('1', '1', '0', '0', '0', '0', 'A001', 'A002', 'D111', 'D12', '2026-01-01', NULL, LOCALTIMESTAMP),"
                + " ('2', '0', '0', '0', '0', '1', '', '', '', '', NULL, NULL, LOCALTIMESTAMP);"
                + "INSERT INTO label_setting_dtil VALUES ('1', 1, 2, '品名', 4, '1', '', '', LOCALTIMESTAMP),"
                + " ('1', 2, 1, '耐用区分', 10, '2', '1', 'CT1', LOCALTIMESTAMP), ('2', 1, 1, '契約番号', 10, '1', '', '', LOCALTIMESTAMP)");
        }

        /// <summary>The grid's rows as "output no|column name|size" (edit rows show their inputs instead).</summary>
        internal static string[] Rows(WebForm page)
        {
            // Cuts out the DataGrid1 table first, ending at the first closing table tag, so cells
            // of other tables are not read.
            string grid = Regex.Match(page.Html, "<table[^>]* id=\"DataGrid1\".*?</table>", RegexOptions.Singleline).Value;
            // Only rows carrying an onclick attribute are read. Each row keeps its first three
            // cells, with tags stripped and text trimmed: cells 1, 耐用区分 and 10 become "1|耐用区分|10".
            return Regex.Matches(grid, "<tr[^>]*onclick[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => string.Join("|", Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                    .Take(3).Select(cell => Regex.Replace(cell.Groups[1].Value, "<[^>]*>", string.Empty).Trim()))).ToArray();
        }

        /// <summary>The names of the inputs whose name ends so (one per grid row).</summary>
        internal static string[] Names(WebForm page, string suffix)
        {
            // Matches name attributes ending in a $ followed by the suffix, which is the form the
            // grid's nested controls take. The suffix is inserted into the pattern as it stands.
            return Regex.Matches(page.Html, "name=\"([^\"]*\\$" + suffix + ")\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void Opens_with_the_saved_settings_grid_and_column_list()
        {
            SaveSettings();
            // A new Browser loads the page from scratch with the saved settings.
            WebForm page = new Browser().Get(Page);

            Assert.Contains("checked=", page.Tag("AssetClassTangibleFixedFlgCheck"));
            Assert.DoesNotContain("checked=", page.Tag("AssetClassIntangibleFixedFlgCheck"));
            Assert.Equal("A001", page.Fields["AssetListNoFromText"]);
            // The labels show names looked up from the saved codes.
            Assert.Equal("ノートPC", page.Text("AssetListNoFromLabel"));
            Assert.Equal("会計ソフト", page.Text("AssetListNoToLabel"));
            Assert.Equal("経理課", page.Text("EmployDeptCodeFromLabel"));
            Assert.Equal("営業部", page.Text("EmployDeptCodeToLabel"));
            Assert.Equal("2026/01/01", page.Fields["AcquisitionContractDateFromDate"]);
            // Rows come in output-number order, not line order.
            Assert.Equal(new[] { "1|耐用区分|10", "2|品名|4" }, Rows(page));
            // Checks the first two column names, then the names from index 16 on, which end with
            // the class-specific entries.
            Assert.Equal(new[] { "資産台帳番号", "資産明細行番号" }, page.Options("OutputColumnNameList").Take(2));
            Assert.Equal(new[] { "資産台帳", "耐用区分", "用途" }, page.Options("OutputColumnNameList").Skip(16));
            Assert.Equal("OutputNoNumber", page.Focus);
        }

        [Fact]
        public void Switching_the_target_reloads_and_locks_the_classes_to_lease()
        {
            SaveSettings();
            // Posts a change of the target radio to 2, which reloads target 2's settings.
            WebForm page = new Browser().Get(Page).Post("OutputTargetTypeRadio", "", "OutputTargetTypeRadio", "2");

            Assert.Contains("checked=", page.Tag("AssetClassLeaseAssetFlgCheck"));
            Assert.DoesNotContain("checked=", page.Tag("AssetClassTangibleFixedFlgCheck"));
            // Under target 2 the class boxes are disabled, and only lease stays ticked.
            Assert.True(page.Disabled("AssetClassTangibleFixedFlgCheck"));
            Assert.True(page.Disabled("AssetClassLeaseAssetFlgCheck"));
            Assert.Equal(new[] { "1|契約番号|10" }, Rows(page));
            string[] options = page.Options("OutputColumnNameList");
            // Target 2's list has 19 names, with 契約番号 at index 5 and the lease entry last.
            Assert.Equal(19, options.Length);
            Assert.Equal("契約番号", options[5]);
            Assert.Equal("リース", options.Last());
            Assert.Equal("OutputNoNumber", page.Focus);
        }

        [Fact]
        public void Ticking_a_class_refreshes_the_column_list_unless_a_row_is_being_edited()
        {
            // With no saved settings, ticking the intangible class adds its column at the end of
            // the list.
            WebForm page = new Browser().Get(Page).Post("AssetClassIntangibleFixedFlgCheck", "", "AssetClassIntangibleFixedFlgCheck", "on");
            Assert.Equal("無形", page.Options("OutputColumnNameList").Last());

            SaveSettings();
            // With row 0 in edit mode, the same tick leaves the list as it was and keeps the focus
            // on the box.
            page = new Browser().Get(Page).Post("DataGrid1", "0");
            page = page.Post("AssetClassIntangibleFixedFlgCheck", "", "AssetClassIntangibleFixedFlgCheck", "on");
            Assert.Equal("用途", page.Options("OutputColumnNameList").Last());
            Assert.Equal("AssetClassIntangibleFixedFlgCheck", page.Focus);
        }

        [Fact]
        public void Asset_list_and_department_lookups_show_their_names()
        {
            WebForm page = new Browser().Get(Page).Post("AssetListNoFromText", "", "AssetListNoFromText", "A002");
            Assert.Equal("会計ソフト", page.Text("AssetListNoFromLabel"));
            Assert.Equal("AssetListNoToText", page.Focus);
            page = page.Post("AssetListNoToText", "", "AssetListNoToText", "Z999");
            Assert.Equal("資産リストが存在しません。", page.Text("AssetListNoToLabel"));
            Assert.Equal("AssetListNoToText", page.Focus);
            page = page.Post("EmployDeptCodeToText", "", "EmployDeptCodeToText", "D12");
            Assert.Equal("営業部", page.Text("EmployDeptCodeToLabel"));
            Assert.Equal("AcquisitionContractDateFromDate", page.Focus);
        }

        [Fact]
        public void A_column_is_added_edited_updated_and_deleted()
        {
            WebForm page = new Browser().Get(Page)
                .Click("RegistButton", "OutputNoNumber", "1", "OutputColumnNameList", "1 3", "ColumnSizeNumber", "10");
            Assert.Equal("登録しました。", page.Text("MessageLabel"));
            // Registering clears the input boxes, so OutputNoNumber is empty afterwards.
            Assert.Equal(new[] { "1|資産名|10" }, Rows(page));
            Assert.Equal(string.Empty, page.Fields["OutputNoNumber"]);

            // Clicking the row puts it in edit mode, with the focus in its output-no box.
            page = page.Post("DataGrid1", "0");
            // Single checks that exactly one row is in edit mode. The expected focus is that
            // control's name with $ replaced by _.
            string box = Names(page, "EditOutputNoNumber").Single();
            Assert.Equal(box.Replace('$', '_'), page.Focus);
            // The edit list is preselected with the row's column value.
            Assert.Equal("1 3", page.Fields[Names(page, "EditOutputColumnNameList").Single()]);
            // Register stays disabled while a row is being edited, and is enabled again after
            // Update.
            Assert.True(page.Disabled("RegistButton"));

            page = page.Click(Names(page, "UpdateButton").Single(), Names(page, "EditColumnSizeNumber").Single(), "5");
            Assert.Equal("登録しました。", page.Text("MessageLabel"));
            Assert.Equal(new[] { "1|資産名|5" }, Rows(page));
            Assert.False(page.Disabled("RegistButton"));

            // Deletes the row from its normal view once the update has left edit mode.
            page = page.Click(Names(page, "DeleteButton").Single());
            Assert.Equal("削除しました。", page.Text("MessageLabel"));
            Assert.Empty(Rows(page));
        }

        [Fact]
        public void A_row_changed_since_it_was_shown_is_refused()
        {
            SaveSettings();
            WebForm page = new Browser().Get(Page).Post("DataGrid1", "1");
            // Touching every detail row's update time makes both the update and the delete from
            // edit mode refused.
            Data.Exec("UPDATE label_setting_dtil SET prg_update_datetime = LOCALTIMESTAMP");

            WebForm refused = page.Click(Names(page, "UpdateButton").Single(), Names(page, "EditColumnSizeNumber").Single(), "8");
            Assert.Equal("他のユーザーによって更新されています。再度表示してください。", refused.Text("MessageLabel"));
            Assert.Equal(4, Data.Scalar("SELECT column_size FROM label_setting_dtil WHERE output_target_type = '1' AND line_no = 1"));

            refused = page.Click(Names(page, "EditDeleteButton").Single());
            Assert.Equal("他のユーザーによって更新されています。再度表示してください。", refused.Text("MessageLabel"));
            // All three saved detail rows remain after the refused delete.
            Assert.Equal(3L, Data.Scalar("SELECT COUNT(*) FROM label_setting_dtil"));
        }

        [Fact]
        public void A_validation_error_keeps_the_grid_and_the_row_being_edited()
        {
            SaveSettings();
            // A missing size and output no 1 clashing with 耐用区分 give two errors in one message,
            // and the grid is unchanged.
            WebForm page = new Browser().Get(Page).Click("RegistButton", "OutputNoNumber", "1", "OutputColumnNameList", "1 3");
            Assert.Equal("出力桁数を入力してください。出力順が重複しています。", page.Text("MessageLabel"));
            Assert.Equal(new[] { "1|耐用区分|10", "2|品名|4" }, Rows(page));

            page = new Browser().Get(Page).Click("RegistButton", "OutputNoNumber", "x", "ColumnSizeNumber", "3");
            Assert.Equal("出力順の入力形式が正しくありません。", page.Text("MessageLabel"));

            page = new Browser().Get(Page).Post("DataGrid1", "0");
            // A size of 0 fails the format check, and the row stays in edit mode.
            page = page.Click(Names(page, "UpdateButton").Single(), Names(page, "EditColumnSizeNumber").Single(), "0");
            Assert.Equal("出力桁数の入力形式が正しくありません。", page.Text("MessageLabel"));
            Assert.Single(Names(page, "EditOutputNoNumber"));
        }

        [Fact]
        public void Clicking_the_panel_outside_a_row_leaves_edit_mode()
        {
            SaveSettings();
            WebForm page = new Browser().Get(Page).Post("DataGrid1", "0");
            // Only in edit mode does the panel carry a postback onclick.
            Assert.Contains("onclick=\"__doPostBack(&#39;ClickablePanel1&#39;", page.Tag("ClickablePanel1"));

            // Posting the panel leaves edit mode, enables Register, returns the focus to
            // OutputNoNumber and drops the onclick.
            page = page.Post("ClickablePanel1");
            Assert.Empty(Names(page, "EditOutputNoNumber"));
            Assert.False(page.Disabled("RegistButton"));
            Assert.Equal("OutputNoNumber", page.Focus);
            Assert.DoesNotContain("onclick", page.Tag("ClickablePanel1"));
        }
    }
}
