using DataDynamics.ActiveReports;

namespace Norrivio.Allegro.FI.rpt {
    public partial class FI_FA_13_R01 {

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。セクション・コントロール・DataField とイベントを設定します。
        /// </summary>
        private void InitializeComponent() {
            // ページヘッダ：出力条件
            this.PageHeader = section(new DataDynamics.ActiveReports.PageHeader(), "PageHeader");
            this.TitleText = label(this.PageHeader, "TitleText", "固定資産一覧表");
            this.PageCount = textBox(this.PageHeader, "PageCount", null);
            this.PageCountAll = textBox(this.PageHeader, "PageCountAll", null);
            this.Label1 = label(this.PageHeader, "Label1", "出力日時");
            this.DateText = textBox(this.PageHeader, "DateText", null);
            this.ReportIDText = label(this.PageHeader, "ReportIDText", string.Empty);
            this.Label2 = label(this.PageHeader, "Label2", "設置場所");
            this.InstLocCodeFromText = textBox(this.PageHeader, "InstLocCodeFromText", null);
            this.InstLocNameFromText = textBox(this.PageHeader, "InstLocNameFromText", null);
            this.Label69 = label(this.PageHeader, "Label69", "～");
            this.InstLocCodeToText = textBox(this.PageHeader, "InstLocCodeToText", null);
            this.InstLocNameToText = textBox(this.PageHeader, "InstLocNameToText", null);
            this.Line2 = line(this.PageHeader, "Line2");
            this.Label3 = label(this.PageHeader, "Label3", "部門区分");
            this.deptTypeText = textBox(this.PageHeader, "deptTypeText", null);
            this.Label4 = label(this.PageHeader, "Label4", "部門階層");
            this.DeptGroupCodeText = textBox(this.PageHeader, "DeptGroupCodeText", null);
            this.Label5 = label(this.PageHeader, "Label5", "部門");
            this.DeptCodeHeaderText = textBox(this.PageHeader, "DeptCodeHeaderText", null);
            this.DeptNameHeaderText = textBox(this.PageHeader, "DeptNameHeaderText", null);
            this.Label7 = label(this.PageHeader, "Label7", "表示階層");
            this.DispGroupText = textBox(this.PageHeader, "DispGroupText", null);
            this.Label10 = label(this.PageHeader, "Label10", "資産種類");
            this.AssetTypeCodeText = textBox(this.PageHeader, "AssetTypeCodeText", null);
            this.AssetTypeNameText = textBox(this.PageHeader, "AssetTypeNameText", null);
            this.Label13 = label(this.PageHeader, "Label13", "資産区分");
            this.AssetClassYukeiCheckBox = checkBox(this.PageHeader, "AssetClassYukeiCheckBox", "有形固定資産");
            this.AssetClassMukeiCheckBox = checkBox(this.PageHeader, "AssetClassMukeiCheckBox", "無形固定資産");
            this.AssetClassKuriCheckbox = checkBox(this.PageHeader, "AssetClassKuriCheckbox", "繰延資産");
            this.AssetClassSonotaCheckbox = checkBox(this.PageHeader, "AssetClassSonotaCheckbox", "その他資産");
            this.Label14 = label(this.PageHeader, "Label14", "分類種類・分類（有形固定資産）");
            this.ClassTypeCodeText1 = textBox(this.PageHeader, "ClassTypeCodeText1", null);
            this.ClassTypeNameText1 = textBox(this.PageHeader, "ClassTypeNameText1", null);
            this.ClassCodeText1 = textBox(this.PageHeader, "ClassCodeText1", null);
            this.ClassNameText1 = textBox(this.PageHeader, "ClassNameText1", null);
            this.Label16 = label(this.PageHeader, "Label16", "分類種類・分類（無形固定資産）");
            this.ClassTypeCodeText2 = textBox(this.PageHeader, "ClassTypeCodeText2", null);
            this.ClassTypeNameText2 = textBox(this.PageHeader, "ClassTypeNameText2", null);
            this.ClassCodeText2 = textBox(this.PageHeader, "ClassCodeText2", null);
            this.ClassNameText2 = textBox(this.PageHeader, "ClassNameText2", null);
            this.Label19 = label(this.PageHeader, "Label19", "分類種類・分類（繰延資産）");
            this.ClassTypeCodeText3 = textBox(this.PageHeader, "ClassTypeCodeText3", null);
            this.ClassTypeNameText3 = textBox(this.PageHeader, "ClassTypeNameText3", null);
            this.ClassCodeText3 = textBox(this.PageHeader, "ClassCodeText3", null);
            this.ClassNameText3 = textBox(this.PageHeader, "ClassNameText3", null);
            this.Label21 = label(this.PageHeader, "Label21", "分類種類・分類（その他資産）");
            this.ClassTypeCodeText4 = textBox(this.PageHeader, "ClassTypeCodeText4", null);
            this.ClassTypeNameText4 = textBox(this.PageHeader, "ClassTypeNameText4", null);
            this.ClassCodeText4 = textBox(this.PageHeader, "ClassCodeText4", null);
            this.ClassNameText4 = textBox(this.PageHeader, "ClassNameText4", null);
            this.Label22 = label(this.PageHeader, "Label22", "資産グループ");
            this.AssetGrpCodeText = textBox(this.PageHeader, "AssetGrpCodeText", null);
            this.AssetGrpNameText = textBox(this.PageHeader, "AssetGrpNameText", null);
            this.ProjectLabel = label(this.PageHeader, "ProjectLabel", "プロジェクト");
            this.ProjectCodeText = textBox(this.PageHeader, "ProjectCodeText", null);
            this.ProjectNameText = textBox(this.PageHeader, "ProjectNameText", null);
            this.Label23 = label(this.PageHeader, "Label23", "資産対象区分");
            this.AssetObjectTypeText = textBox(this.PageHeader, "AssetObjectTypeText", null);
            this.Line3 = line(this.PageHeader, "Line3");
            this.Label24 = label(this.PageHeader, "Label24", "出力分類種類（有形固定資産）");
            this.Output1ClassCode1Text = textBox(this.PageHeader, "Output1ClassCode1Text", null);
            this.Output1ClassName1Text = textBox(this.PageHeader, "Output1ClassName1Text", null);
            this.Output2ClassCode1Text = textBox(this.PageHeader, "Output2ClassCode1Text", null);
            this.Output2ClassName1Text = textBox(this.PageHeader, "Output2ClassName1Text", null);
            this.Output3ClassCode1Text = textBox(this.PageHeader, "Output3ClassCode1Text", null);
            this.Output3ClassName1Text = textBox(this.PageHeader, "Output3ClassName1Text", null);
            this.Label25 = label(this.PageHeader, "Label25", "出力分類種類（無形固定資産）");
            this.Output1ClassCode2Text = textBox(this.PageHeader, "Output1ClassCode2Text", null);
            this.Output1ClassName2Text = textBox(this.PageHeader, "Output1ClassName2Text", null);
            this.Output2ClassCode2Text = textBox(this.PageHeader, "Output2ClassCode2Text", null);
            this.Output2ClassName2Text = textBox(this.PageHeader, "Output2ClassName2Text", null);
            this.Output3ClassCode2Text = textBox(this.PageHeader, "Output3ClassCode2Text", null);
            this.Output3ClassName2Text = textBox(this.PageHeader, "Output3ClassName2Text", null);
            this.Label26 = label(this.PageHeader, "Label26", "出力分類種類（繰延資産）");
            this.Output1ClassCode3Text = textBox(this.PageHeader, "Output1ClassCode3Text", null);
            this.Output1ClassName3Text = textBox(this.PageHeader, "Output1ClassName3Text", null);
            this.Output2ClassCode3Text = textBox(this.PageHeader, "Output2ClassCode3Text", null);
            this.Output2ClassName3Text = textBox(this.PageHeader, "Output2ClassName3Text", null);
            this.Output3ClassCode3Text = textBox(this.PageHeader, "Output3ClassCode3Text", null);
            this.Output3ClassName3Text = textBox(this.PageHeader, "Output3ClassName3Text", null);
            this.Label32 = label(this.PageHeader, "Label32", "出力分類種類（その他資産）");
            this.Output1ClassCode4Text = textBox(this.PageHeader, "Output1ClassCode4Text", null);
            this.Output1ClassName4Text = textBox(this.PageHeader, "Output1ClassName4Text", null);
            this.Output2ClassCode4Text = textBox(this.PageHeader, "Output2ClassCode4Text", null);
            this.Output2ClassName4Text = textBox(this.PageHeader, "Output2ClassName4Text", null);
            this.Output3ClassCode4Text = textBox(this.PageHeader, "Output3ClassCode4Text", null);
            this.Output3ClassName4Text = textBox(this.PageHeader, "Output3ClassName4Text", null);
            this.Line8 = line(this.PageHeader, "Line8");
            // 明細の列見出し
            this.Label33 = label(this.PageHeader, "Label33", "資産台帳番号");
            this.Label50 = label(this.PageHeader, "Label50", "行");
            this.Label63 = label(this.PageHeader, "Label63", "資産名");
            this.Label64 = label(this.PageHeader, "Label64", "資産区分");
            this.Label67 = label(this.PageHeader, "Label67", "品名");
            this.Label68 = label(this.PageHeader, "Label68", "型式");
            this.Label70 = label(this.PageHeader, "Label70", "数量");
            this.Label71 = label(this.PageHeader, "Label71", "計上部門");
            this.Label72 = label(this.PageHeader, "Label72", "使用部門");
            this.Label73 = label(this.PageHeader, "Label73", "設置場所");
            this.Label74 = label(this.PageHeader, "Label74", "購入先");
            this.Label75 = label(this.PageHeader, "Label75", "製造元");
            this.Label76 = label(this.PageHeader, "Label76", "貸出先");
            this.Label77 = label(this.PageHeader, "Label77", "取得日");
            this.Label78 = label(this.PageHeader, "Label78", "償却開始日");
            this.Label79 = label(this.PageHeader, "Label79", "分類1");
            this.Label80 = label(this.PageHeader, "Label80", "分類2");
            this.Label81 = label(this.PageHeader, "Label81", "分類3");

            // グループヘッダ：表示階層の部門ごと、資産台帳ごと
            this.GroupHeader1 = section(new DataDynamics.ActiveReports.GroupHeader(), "GroupHeader1");
            this.GroupHeader1.DataField = "DISP_DEPT_CODE";
            this.Line1 = line(this.GroupHeader1, "Line1");
            this.DeptCodeText = textBox(this.GroupHeader1, "DeptCodeText", "DISP_DEPT_CODE");
            this.DeptShortNameText = textBox(this.GroupHeader1, "DeptShortNameText", "DISP_DEPT_SHORT_NAME");
            this.GroupHeader3 = section(new DataDynamics.ActiveReports.GroupHeader(), "GroupHeader3");
            this.GroupHeader3.DataField = "ASSET_LIST_NO";

            // 明細
            this.Detail = section(new DataDynamics.ActiveReports.Detail(), "Detail");
            this.AssetListNoText = textBox(this.Detail, "AssetListNoText", "ASSET_LIST_NO");
            this.AssetListDtilLineNoText = textBox(this.Detail, "AssetListDtilLineNoText", "ASSET_LIST_DTIL_LINE_NO");
            this.AssetListNameText = textBox(this.Detail, "AssetListNameText", "ASSET_LIST_NAME");
            this.AssetClassText = textBox(this.Detail, "AssetClassText", "ASSET_CLASS");
            this.AssetClassText.Visible = false;
            this.AssetClassNameText = textBox(this.Detail, "AssetClassNameText", null);
            this.ItemNameText = textBox(this.Detail, "ItemNameText", "ITEM_NAME");
            this.TypeText = textBox(this.Detail, "TypeText", "TYPE");
            this.AssetListDtilQtText = textBox(this.Detail, "AssetListDtilQtText", "ASSET_LIST_DTIL_QT");
            this.BookDeptCodeText = textBox(this.Detail, "BookDeptCodeText", "BOOK_DEPT_CODE");
            this.BookDeptNameText = textBox(this.Detail, "BookDeptNameText", "BOOK_DEPT_NAME");
            this.EmployDeptCodeText = textBox(this.Detail, "EmployDeptCodeText", "EMPLOY_DEPT_CODE");
            this.EmployDeptNameText = textBox(this.Detail, "EmployDeptNameText", "EMPLOY_DEPT_NAME");
            this.InstLocCodeText = textBox(this.Detail, "InstLocCodeText", "INST_LOC_CODE");
            this.InstLocNameText = textBox(this.Detail, "InstLocNameText", "INST_LOC_NAME");
            this.SuplCodeText = textBox(this.Detail, "SuplCodeText", "SUPL_CODE");
            this.SuplNameText = textBox(this.Detail, "SuplNameText", "SUPL_NAME");
            this.MakerNameText = textBox(this.Detail, "MakerNameText", "MAKER_NAME");
            this.LendingClientNameText = textBox(this.Detail, "LendingClientNameText", "LENDING_CLIENT_NAME");
            this.AcquisitionDateText = textBox(this.Detail, "AcquisitionDateText", "ACQUISITION_DATE");
            this.DepreciationStartDateText = textBox(this.Detail, "DepreciationStartDateText", "DEPRECIATION_START_DATE");
            this.ClassName1Text = textBox(this.Detail, "ClassName1Text", null);
            this.ClassName2Text = textBox(this.Detail, "ClassName2Text", null);
            this.ClassName3Text = textBox(this.Detail, "ClassName3Text", null);
            this.Line9 = line(this.Detail, "Line9");

            this.GroupFooter3 = section(new DataDynamics.ActiveReports.GroupFooter(), "GroupFooter3");
            this.GroupFooter1 = section(new DataDynamics.ActiveReports.GroupFooter(), "GroupFooter1");

            // ページフッタ
            this.PageFooter = section(new DataDynamics.ActiveReports.PageFooter(), "PageFooter");
            this.CompanyNameText = textBox(this.PageFooter, "CompanyNameText", null);

            this.ReportStart += new System.EventHandler(this.FI_FA_13_R01_ReportStart);
            this.PageHeader.Format += new System.EventHandler(this.PageHeader_Format);
            this.Detail.Format += new System.EventHandler(this.Detail_Format);
        }

        private T section<T>(T section, string name) where T : Section {
            section.Name = name;
            this.Sections.Add(section);
            return section;
        }

        private static DataDynamics.ActiveReports.Label label(Section section, string name, string text) {
            DataDynamics.ActiveReports.Label control = new DataDynamics.ActiveReports.Label { Name = name, Text = text };
            section.Controls.Add(control);
            return control;
        }

        private static DataDynamics.ActiveReports.TextBox textBox(Section section, string name, string dataField) {
            DataDynamics.ActiveReports.TextBox control = new DataDynamics.ActiveReports.TextBox { Name = name, DataField = dataField };
            section.Controls.Add(control);
            return control;
        }

        private static DataDynamics.ActiveReports.CheckBox checkBox(Section section, string name, string text) {
            DataDynamics.ActiveReports.CheckBox control = new DataDynamics.ActiveReports.CheckBox { Name = name, Text = text };
            section.Controls.Add(control);
            return control;
        }

        private static DataDynamics.ActiveReports.Line line(Section section, string name) {
            DataDynamics.ActiveReports.Line control = new DataDynamics.ActiveReports.Line { Name = name };
            section.Controls.Add(control);
            return control;
        }

        #endregion
    }
}
