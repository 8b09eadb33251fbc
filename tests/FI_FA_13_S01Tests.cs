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
            Data.Exec("UPDATE report_setting SET shows_print_dialog = '0'");
            WebForm page = new Browser().Get(Page);

            Assert.True(page.Disabled("DeptCodeText"));
            for (int i = 1; i <= 4; i++)
            {
                Assert.True(page.Disabled("ClassTypeCodeText" + i));
                Assert.True(page.Disabled("ClassCodeText" + i));
            }
            Assert.Contains("id=\"ProjectCodeText\"", page.Html);
            Assert.Equal("False", page.Text("ShowsPrintDialogLabel"));
            Assert.Equal("InstLocCodeFromText", page.Focus);
        }
    }
}
