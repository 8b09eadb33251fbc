/*
 * Checks how FI_FA_13_S01 opens and how each code box responds to a change. A known code shows its
 * name in the label beside the box and moves the focus to the next input. An unknown code clears
 * the name and keeps the focus on the box. The tests also cover boxes that stay disabled until
 * another input enables them, and how the company's proj_implement_flg removes the project box and
 * routes focus past it.
 */
using Xunit;

namespace FI_FA_13.Tests
{
    /// <summary>FI_FA_13_S01: opening, the code lookups and their focus.</summary>
    public class FI_FA_13_S01Tests
    {
        private const string Page = "FI_FA_13_S01.aspx";

        public FI_FA_13_S01Tests()
        {
            Data.Reset();
        }

        [Fact]
        public void Opens_with_department_and_class_boxes_disabled_and_the_report_setting()
        {
            // A shows_print_dialog value of '0' is shown on the page as "False".
            Data.Exec("UPDATE report_setting SET shows_print_dialog = '0'");
            WebForm page = new Browser().Get(Page);

            // The department code stays disabled until a department group is chosen, and each
            // class pair stays disabled until its asset-class checkbox is ticked.
            Assert.True(page.Disabled("DeptCodeText"));
            for (int i = 1; i <= 4; i++)
            {
                Assert.True(page.Disabled("ClassTypeCodeText" + i));
                Assert.True(page.Disabled("ClassCodeText" + i));
            }
            // The seed data has projects turned on, so the project box is rendered.
            Assert.Contains("id=\"ProjectCodeText\"", page.Html);
            Assert.Equal("False", page.Text("ShowsPrintDialogLabel"));
            Assert.Equal("InstLocCodeFromText", page.Focus);

            // With the flag off, the project box is not rendered at all.
            Data.Exec("UPDATE company SET proj_implement_flg = '0'");
            Assert.DoesNotContain("id=\"ProjectCodeText\"", new Browser().Get(Page).Html);
        }

        private static WebForm change(WebForm page, string box, string value)
        {
            // Posts one box with its new value, as if the user had just changed it.
            return page.Post(box, "", box, value);
        }

        [Fact]
        public void Installation_location_lookups_show_the_name_and_move_on_or_keep_the_focus()
        {
            WebForm page = change(new Browser().Get(Page), "InstLocCodeFromText", "L01");
            Assert.Equal("本社1F", page.Text("InstLocNameFromLabel"));
            // A known From code moves the focus on to the To box.
            Assert.Equal("InstLocCodeToText", page.Focus);

            page = change(page, "InstLocCodeToText", "L03");
            Assert.Equal("工場", page.Text("InstLocNameToLabel"));
            // After the To code, focus lands on the first item of the department-type radio list
            // (suffix _0).
            Assert.Equal("DeptTypeRadioButtonList_0", page.Focus);

            // L99 is unknown: its name is cleared and the focus stays on the box.
            page = change(page, "InstLocCodeFromText", "L99");
            Assert.Equal(string.Empty, page.Text("InstLocNameFromLabel"));
            Assert.Equal("InstLocCodeFromText", page.Focus);
        }

        [Fact]
        public void Department_group_enables_the_department_which_must_be_valid_today()
        {
            // Any non-empty group enables the department code and moves the focus to it.
            WebForm page = change(new Browser().Get(Page), "DeptGroupCodeNumber", "2");
            Assert.False(page.Disabled("DeptCodeText"));
            Assert.Equal("DeptCodeText", page.Focus);

            page = change(page, "DeptCodeText", "D111");
            Assert.Equal("経理課", page.Text("DeptNameLabel"));
            Assert.Equal("DispGroupNumber", page.Focus);

            // DOLD gets no name and keeps the focus, which the test title ties to validity on
            // today's date.
            page = change(page, "DeptCodeText", "DOLD");
            Assert.Equal(string.Empty, page.Text("DeptNameLabel"));
            Assert.Equal("DeptCodeText", page.Focus);

            // Clearing the group disables the department box and empties its value, and the focus
            // skips ahead to the display level.
            page = change(page, "DeptGroupCodeNumber", "");
            Assert.True(page.Disabled("DeptCodeText"));
            // Attr can return null when the value attribute is absent, so null is read as empty.
            Assert.Equal(string.Empty, WebForm.Attr(page.Tag("DeptCodeText"), "value") ?? string.Empty);
            Assert.Equal("DispGroupNumber", page.Focus);
        }

        [Fact]
        public void Asset_type_and_asset_group_lookups()
        {
            WebForm page = change(new Browser().Get(Page), "AssetTypeCodeText", "T1");
            Assert.Equal("パソコン", page.Text("AssetTypeNameLable"));
            Assert.Equal("AssetClassYukeiCheckBox", page.Focus);
            // An unknown asset type keeps the focus on its box.
            page = change(page, "AssetTypeCodeText", "T9");
            Assert.Equal("AssetTypeCodeText", page.Focus);

            page = change(page, "AssetGrpCodeText", "G1");
            Assert.Equal("IT機器", page.Text("AssetGrpNameLabel"));
            // With projects on, the asset group moves the focus on to the project box.
            Assert.Equal("ProjectCodeText", page.Focus);
            page = change(page, "AssetGrpCodeText", "G9");
            Assert.Equal(string.Empty, page.Text("AssetGrpNameLabel"));
            Assert.Equal("AssetGrpCodeText", page.Focus);
        }

        [Fact]
        public void Asset_class_checkbox_gates_its_class_type_and_class_lookups()
        {
            // Ticking the checkbox enables both tangible class boxes and focuses the class type
            // box.
            WebForm page = new Browser().Get(Page).Post("AssetClassYukeiCheckBox", "", "AssetClassYukeiCheckBox", "on");
            Assert.False(page.Disabled("ClassTypeCodeText1"));
            Assert.False(page.Disabled("ClassCodeText1"));
            Assert.Equal("ClassTypeCodeText1", page.Focus);

            page = change(page, "ClassTypeCodeText1", "CT1");
            Assert.Equal("耐用年数区分", page.Text("ClassTypeNameLable1"));
            Assert.Equal("ClassCodeText1", page.Focus);
            page = change(page, "ClassCodeText1", "C01");
            Assert.Equal("器具備品", page.Text("ClassNameLable1"));
            // A valid class moves the focus on to the next asset-class checkbox.
            Assert.Equal("AssetClassMukeiCheckBox", page.Focus);
            // U01 is refused under CT1, so the focus stays on the class box.
            page = change(page, "ClassCodeText1", "U01");
            Assert.Equal("ClassCodeText1", page.Focus);

            // Posting a null value unticks the checkbox. This disables both boxes, clears the
            // names, and moves the focus on.
            page = page.Post("AssetClassYukeiCheckBox", "", "AssetClassYukeiCheckBox", null);
            Assert.True(page.Disabled("ClassTypeCodeText1"));
            Assert.True(page.Disabled("ClassCodeText1"));
            Assert.Equal(string.Empty, page.Text("ClassTypeNameLable1"));
            Assert.Equal("AssetClassMukeiCheckBox", page.Focus);
        }

        [Fact]
        public void Class_code_without_class_type_is_refused_and_erased()
        {
            WebForm page = new Browser().Get(Page).Post("AssetClassMukeiCheckBox", "", "AssetClassMukeiCheckBox", "on");
            // Entering a class code before its class type shows a message, erases the code, and
            // sends the focus to the class type box.
            page = change(page, "ClassCodeText2", "S01");
            Assert.Contains("分類種類（無形固定資産）を入力してください。", page.Text("MessageLabel"));
            Assert.Equal(string.Empty, WebForm.Attr(page.Tag("ClassCodeText2"), "value") ?? string.Empty);
            Assert.Equal("ClassTypeCodeText2", page.Focus);
        }

        [Fact]
        public void Project_lookup_takes_the_combined_code()
        {
            // PRJ00101, without the hyphen, is accepted as the same combined code. PRJ001-02 finds
            // no project.
            WebForm page = change(new Browser().Get(Page), "ProjectCodeText", "PRJ00101");
            Assert.Equal("基幹更新", page.Text("ProjectNameLabel"));
            Assert.Equal("AssetObjectTypeRadioButtonList_0", page.Focus);
            page = change(page, "ProjectCodeText", "PRJ001-02");
            Assert.Equal(string.Empty, page.Text("ProjectNameLabel"));
            Assert.Equal("ProjectCodeText", page.Focus);
        }

        [Fact]
        public void Without_projects_the_asset_group_moves_on_to_the_object_type()
        {
            Data.Exec("UPDATE company SET proj_implement_flg = '0'");
            WebForm page = new Browser().Get(Page);
            // The key handler is HTML-encoded (&#39;) and names the object-type list as the next
            // focus, skipping the missing project box.
            Assert.Contains("CM_nextFocus(event, &#39;AssetObjectTypeRadioButtonList&#39;)", page.Tag("AssetGrpCodeText"));
            page = change(page, "AssetGrpCodeText", "G1");
            Assert.Equal("AssetObjectTypeRadioButtonList_0", page.Focus);
        }

        [Fact]
        public void Output_class_types_are_looked_up_under_their_asset_class()
        {
            // The same code CT1 is named 無形区分 under intangible assets, while under tangible it is
            // 耐用年数区分, so lookups depend on the asset class.
            WebForm page = change(new Browser().Get(Page), "Output1ClassTypeCodeText2", "CT1");
            Assert.Equal("無形区分", page.Text("Output1ClassTypeNameLable2"));
            Assert.Equal("Output2ClassTypeCodeText2", page.Focus);
            // CT1 is not found under other assets, so the focus stays on the box.
            page = change(page, "Output3ClassTypeCodeText4", "CT1");
            Assert.Equal("Output3ClassTypeCodeText4", page.Focus);
            // Emptying the last output box is accepted and moves the focus to the Preview button.
            page = change(page, "Output3ClassTypeCodeText4", "");
            Assert.Equal("PreviewButton", page.Focus);
        }
    }
}
