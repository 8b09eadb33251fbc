/*
 * Prints a landscape A4 asset list with ActiveReports: the caller sets the search conditions
 * through the public properties, each page header prints them, and each detail row gets an
 * asset-class name and up to three class names. PageHeader_Format copies every stored condition
 * into header controls and stamps the current time. Detail_Format then reads the output class
 * codes back out of those header text boxes, so it relies on the page header having been formatted
 * before the row. For a row whose class code is "1" to "4", it takes the matching set of three
 * codes and calls BL_FI_FA_13_R01.GetClassName once for each non-empty code. ReportStart fixes the
 * paper size and orientation before any page is laid out.
 */
using System;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Norrivio.Allegro;

namespace Norrivio.Allegro.FI.rpt {
    public partial class FI_FA_13_R01 : DataDynamics.ActiveReports.ActiveReport3 {

        #region ローカル変数

        // 出力パラメータ
        protected string reportID;                          //帳票ID
        /// <summary>
        /// Printed into CompanyNameText by PageHeader_Format on every page. Like every condition
        /// field here, it is read fresh on each call, so a change between pages shows up only on
        /// later pages.
        /// </summary>
        protected string companyName;                       //社名
        /// <summary>
        /// The from/to installation-location pair is only displayed. Nothing in this class compares
        /// the two ends or checks that the start comes before the end.
        /// </summary>
        protected string instLocCodeFrom;                   //設置場所（開始）
        protected string instLocNameFrom;                   //設置場所名（開始）
        protected string instLocCodeTo;                     //設置場所（終了）
        protected string instLocNameTo;                     //設置場所名（終了）
        /// <summary>
        /// Printed as given into deptTypeText. No code here maps the value to a label, so the
        /// caller supplies the text exactly as it should appear.
        /// </summary>
        protected string deptType;                          //部門種別
        protected string deptGroupCode;                     // 部門グループコード
        protected string deptCode;                          // 部門コード
        protected string deptName;                          // 部門名
        protected string dispGroup;                         // 表示グループタイトル
        protected string assetTypeCode;                     // 資産種別コード
        protected string assetTypeName;                     // 資産種別名
        /// <summary>
        /// These four flags become the Checked state of the four header check boxes. They are set
        /// independently, so any combination, including all false, is printed as given.
        /// </summary>
        protected bool assetClassYukei;                     // 資産区分(有形固定資産)
        protected bool assetClassMukei;                     // 資産区分(無形固定資産)
        protected bool assetClassKuri;                      // 資産区分(繰延資産)
        protected bool assetClassSonota;                    // 資産区分(その他資産)
        /// <summary>
        /// Class type code/name pairs 1 to 4 are copied one-to-one into ClassTypeCodeTextN and
        /// ClassTypeNameTextN in the header. Detail_Format does not use them.
        /// </summary>
        protected string classTypeCode1;                    // 分類種別コード１
        protected string classTypeName1;                    // 分類種別名１
        protected string classTypeCode2;                    // 分類種別コード２
        protected string classTypeName2;                    // 分類種別名２
        protected string classTypeCode3;                    // 分類種別コード３
        protected string classTypeName3;                    // 分類種別名３
        protected string classTypeCode4;                    // 分類種別コード４
        protected string classTypeName4;                    // 分類種別名４
        /// <summary>
        /// Class code/name pairs 1 to 4 are header-only values, each copied into ClassCodeTextN and
        /// ClassNameTextN.
        /// </summary>
        protected string classCode1;                        // 分類コード１
        protected string className1;                        // 分類名１
        protected string classCode2;                        // 分類コード２
        protected string className2;                        // 分類名２
        protected string classCode3;                        // 分類コード３
        protected string className3;                        // 分類名３
        protected string classCode4;                        // 分類コード４
        protected string className4;                        // 分類名４
        /// <summary>
        /// The asset group code and name are printed side by side in the header and play no part in
        /// the detail rows.
        /// </summary>
        protected string assetGrpCode;                      // 資産グループコード      
        protected string assetGrpName;                      // 資産グループ名
        /// <summary>
        /// projectCode and projectNo are printed joined by a hyphen, but only when
        /// projectImplementFlg is true and both are non-blank after trimming.
        /// </summary>
        protected string projectCode;                       // プロジェクトコード
        protected string projectNo;                         // プロジェクトNO
        protected string projectName;                       // プロジェクト名
        /// <summary>
        /// Copied straight into AssetObjectTypeText by PageHeader_Format, after the project block.
        /// </summary>
        protected string assetObjectType;                   // 資産対象種別
        /// <summary>
        /// Decides whether the header shows the project label and the project values or blanks
        /// them.
        /// </summary>
        protected bool projectImplementFlg;                 // プロジェクト実施フラグ
        /// <summary>
        /// In outputKClassTypeCodeN, N (1 to 4) is the asset class code a detail row must carry for
        /// the code to be used. K (1 to 3) is the detail box its lookup fills. For example,
        /// output2ClassTypeCode3 feeds ClassName2Text only on rows whose class is "3".
        /// </summary>
        protected string output1ClassTypeCode1;             // 出力項目区分１−１
        protected string output2ClassTypeCode1;             // 出力項目区分１−２
        protected string output3ClassTypeCode1;             // 出力項目区分１−３
        protected string output1ClassTypeCode2;             // 出力項目区分２−１
        protected string output2ClassTypeCode2;             // 出力項目区分２−２
        protected string output3ClassTypeCode2;             // 出力項目区分２−３
        protected string output1ClassTypeCode3;             // 出力項目区分３−１
        protected string output2ClassTypeCode3;             // 出力項目区分３−２
        protected string output3ClassTypeCode3;             // 出力項目区分３−３
        protected string output1ClassTypeCode4;             // 出力項目区分４−１
        protected string output2ClassTypeCode4;             // 出力項目区分４−２
        protected string output3ClassTypeCode4;             // 出力項目区分４−３
        /// <summary>
        /// Display names paired with the output codes above. They are printed in the header only,
        /// and Detail_Format never reads them.
        /// </summary>
        protected string output1ClassTypeName1;             // 出力項目区分１−１名
        protected string output2ClassTypeName1;             // 出力項目区分１−２名
        protected string output3ClassTypeName1;             // 出力項目区分１−３名
        protected string output1ClassTypeName2;             // 出力項目区分２−１名
        protected string output2ClassTypeName2;             // 出力項目区分２−2名
        protected string output3ClassTypeName2;             // 出力項目区分２−3名
        protected string output1ClassTypeName3;             // 出力項目区分３−１名
        protected string output2ClassTypeName3;             // 出力項目区分３−2名
        protected string output3ClassTypeName3;             // 出力項目区分３−3名
        protected string output1ClassTypeName4;             // 出力項目区分４−１名
        protected string output2ClassTypeName4;             // 出力項目区分４−2名
        protected string output3ClassTypeName4;             // 出力項目区分４−3名

		/// <summary>
		/// Kept as a string, not a number. It holds "0" until the caller sets DecimalPoint.
		/// </summary>
		protected string decimalPoint="0";		// 小数点ケタ数
        /// <summary>
        /// Passed unchanged as the first argument of every GetClassName call in Detail_Format.
        /// Nothing in this class checks it for null.
        /// </summary>
        protected CommonData commonData;                    // 画面共通情報
        #endregion

        #region レポートコントロール

        /// <summary>
        /// The Format handlers below change only the Text, Checked or Visible values of these
        /// controls. Every control they touch must therefore exist before the report starts.
        /// </summary>
        private DataDynamics.ActiveReports.PageHeader PageHeader;
        private DataDynamics.ActiveReports.Label TitleText;
        private DataDynamics.ActiveReports.TextBox PageCount;
        private DataDynamics.ActiveReports.TextBox PageCountAll;
        private DataDynamics.ActiveReports.TextBox DateText;
        private DataDynamics.ActiveReports.Label Label1;
        private DataDynamics.ActiveReports.Label ReportIDText;
        private DataDynamics.ActiveReports.Label Label2;
        private DataDynamics.ActiveReports.Label Label3;
        private DataDynamics.ActiveReports.Label Label4;
        private DataDynamics.ActiveReports.Label Label5;
        private DataDynamics.ActiveReports.Label Label7;
        private DataDynamics.ActiveReports.Label Label10;
        /// <summary>
        /// Shown or hidden on each page header according to projectImplementFlg.
        /// </summary>
        private DataDynamics.ActiveReports.Label ProjectLabel;
        private DataDynamics.ActiveReports.TextBox DeptGroupCodeText;
        private DataDynamics.ActiveReports.TextBox DeptCodeHeaderText;
        private DataDynamics.ActiveReports.TextBox DeptNameHeaderText;
        private DataDynamics.ActiveReports.TextBox DispGroupText;
        private DataDynamics.ActiveReports.Label Label13;
        private DataDynamics.ActiveReports.TextBox AssetTypeCodeText;
        private DataDynamics.ActiveReports.TextBox AssetTypeNameText;
        private DataDynamics.ActiveReports.TextBox ClassTypeCodeText1;
        private DataDynamics.ActiveReports.TextBox ClassTypeNameText1;
        private DataDynamics.ActiveReports.TextBox ClassNameText1;
        private DataDynamics.ActiveReports.TextBox AssetGrpCodeText;
        private DataDynamics.ActiveReports.TextBox AssetGrpNameText;
        private DataDynamics.ActiveReports.TextBox ProjectCodeText;
        private DataDynamics.ActiveReports.TextBox ProjectNameText;
        private DataDynamics.ActiveReports.Label Label14;
        private DataDynamics.ActiveReports.Label Label16;
        private DataDynamics.ActiveReports.Label Label19;
        private DataDynamics.ActiveReports.Label Label21;
        private DataDynamics.ActiveReports.Label Label22;
        private DataDynamics.ActiveReports.Label Label23;
        private DataDynamics.ActiveReports.Label Label24;
        private DataDynamics.ActiveReports.Label Label25;
        private DataDynamics.ActiveReports.Label Label26;
        private DataDynamics.ActiveReports.Label Label32;
        private DataDynamics.ActiveReports.Label Label33;
        private DataDynamics.ActiveReports.CheckBox AssetClassYukeiCheckBox;
        private DataDynamics.ActiveReports.CheckBox AssetClassMukeiCheckBox;
        private DataDynamics.ActiveReports.CheckBox AssetClassKuriCheckbox;
        private DataDynamics.ActiveReports.CheckBox AssetClassSonotaCheckbox;
        private DataDynamics.ActiveReports.TextBox ClassCodeText1;
        private DataDynamics.ActiveReports.Line Line8;
        private DataDynamics.ActiveReports.Label Label50;
        private DataDynamics.ActiveReports.TextBox ClassCodeText2;
        private DataDynamics.ActiveReports.TextBox ClassTypeCodeText2;
        private DataDynamics.ActiveReports.TextBox ClassTypeNameText2;
        private DataDynamics.ActiveReports.TextBox ClassNameText2;
        private DataDynamics.ActiveReports.TextBox ClassCodeText3;
        private DataDynamics.ActiveReports.TextBox ClassTypeCodeText3;
        private DataDynamics.ActiveReports.TextBox ClassTypeNameText3;
        private DataDynamics.ActiveReports.TextBox ClassNameText3;
        private DataDynamics.ActiveReports.TextBox ClassCodeText4;
        private DataDynamics.ActiveReports.TextBox ClassTypeCodeText4;
        private DataDynamics.ActiveReports.TextBox ClassTypeNameText4;
        private DataDynamics.ActiveReports.TextBox ClassNameText4;
        private DataDynamics.ActiveReports.Label Label63;
        private DataDynamics.ActiveReports.Label Label64;
        private DataDynamics.ActiveReports.Line Line3;
        private DataDynamics.ActiveReports.TextBox deptTypeText;
        private DataDynamics.ActiveReports.Label Label67;
        private DataDynamics.ActiveReports.Label Label68;
        private DataDynamics.ActiveReports.Line Line2;
        private DataDynamics.ActiveReports.TextBox InstLocCodeFromText;
        private DataDynamics.ActiveReports.TextBox InstLocNameFromText;
        private DataDynamics.ActiveReports.Label Label69;
        private DataDynamics.ActiveReports.TextBox InstLocCodeToText;
        private DataDynamics.ActiveReports.TextBox InstLocNameToText;
        private DataDynamics.ActiveReports.Label Label70;
        private DataDynamics.ActiveReports.Label Label71;
        private DataDynamics.ActiveReports.Label Label72;
        private DataDynamics.ActiveReports.Label Label73;
        private DataDynamics.ActiveReports.Label Label74;
        private DataDynamics.ActiveReports.Label Label75;
        private DataDynamics.ActiveReports.Label Label76;
        private DataDynamics.ActiveReports.Label Label77;
        /// <summary>
        /// Header text boxes that hold the output class codes. Detail_Format reads their Text back
        /// on every row, and an empty Text means no lookup for that slot.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox Output1ClassCode1Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassName1Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassCode1Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassName1Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassCode1Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassName1Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassCode2Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassName2Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassCode2Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassName2Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassCode2Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassName2Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassCode3Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassName3Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassCode3Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassName3Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassCode3Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassName3Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassCode4Text;
        private DataDynamics.ActiveReports.TextBox Output1ClassName4Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassCode4Text;
        private DataDynamics.ActiveReports.TextBox Output2ClassName4Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassCode4Text;
        private DataDynamics.ActiveReports.TextBox Output3ClassName4Text;
        private DataDynamics.ActiveReports.Label Label78;
        private DataDynamics.ActiveReports.Label Label79;
        private DataDynamics.ActiveReports.Label Label80;
        private DataDynamics.ActiveReports.Label Label81;
        private DataDynamics.ActiveReports.Label Label82;
        private DataDynamics.ActiveReports.Label Label83;
        private DataDynamics.ActiveReports.Label Label84;
        private DataDynamics.ActiveReports.TextBox AssetObjectTypeText;
        /// <summary>
        /// Group header and footer sections. No handler in this class is attached to them.
        /// </summary>
        private DataDynamics.ActiveReports.GroupHeader GroupHeader1;
        private DataDynamics.ActiveReports.GroupHeader GroupHeader3;
        private DataDynamics.ActiveReports.Line Line1;
        private DataDynamics.ActiveReports.TextBox DeptCodeText;
        private DataDynamics.ActiveReports.TextBox DeptShortNameText;
        /// <summary>
        /// Detail section. Its Format handler reads AssetClassText, AssetListNoText and
        /// AssetListDtilLineNoText, and it writes AssetClassNameText and ClassName1Text to
        /// ClassName3Text.
        /// </summary>
        private DataDynamics.ActiveReports.Detail Detail;
        private DataDynamics.ActiveReports.TextBox ItemNameText;
        private DataDynamics.ActiveReports.TextBox AssetListDtilQtText;
        private DataDynamics.ActiveReports.TextBox TypeText;
        /// <summary>
        /// Filled by Detail_Format with the class name for codes "1" to "4".
        /// </summary>
        private DataDynamics.ActiveReports.TextBox AssetClassNameText;
        private DataDynamics.ActiveReports.Line Line9;
        private DataDynamics.ActiveReports.TextBox BookDeptCodeText;
        private DataDynamics.ActiveReports.TextBox BookDeptNameText;
        private DataDynamics.ActiveReports.TextBox EmployDeptCodeText;
        private DataDynamics.ActiveReports.TextBox EmployDeptNameText;
        private DataDynamics.ActiveReports.TextBox InstLocCodeText;
        private DataDynamics.ActiveReports.TextBox InstLocNameText;
        private DataDynamics.ActiveReports.TextBox SuplCodeText;
        private DataDynamics.ActiveReports.TextBox SuplNameText;
        private DataDynamics.ActiveReports.TextBox MakerNameText;
        private DataDynamics.ActiveReports.TextBox LendingClientNameText;
        private DataDynamics.ActiveReports.TextBox DepreciationStartDateText;
        private DataDynamics.ActiveReports.TextBox AcquisitionDateText;
        /// <summary>
        /// ClassName1Text to ClassName3Text are overwritten on each row with a class code "1" to
        /// "4". An empty string is written when the matching output code is blank.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox ClassName1Text;
        private DataDynamics.ActiveReports.TextBox ClassName2Text;
        private DataDynamics.ActiveReports.TextBox ClassName3Text;
        /// <summary>
        /// Together, the list number and detail line number identify the row passed to
        /// GetClassName. AssetClassText must hold the class code before Detail_Format runs, because
        /// it decides which branch is taken.
        /// </summary>
        private DataDynamics.ActiveReports.TextBox AssetListNoText;
        private DataDynamics.ActiveReports.TextBox AssetListDtilLineNoText;
        private DataDynamics.ActiveReports.TextBox AssetListNameText;
        private DataDynamics.ActiveReports.TextBox AssetClassText;
        private DataDynamics.ActiveReports.GroupFooter GroupFooter3;
        private DataDynamics.ActiveReports.GroupFooter GroupFooter1;
        private DataDynamics.ActiveReports.PageFooter PageFooter;
        private DataDynamics.ActiveReports.TextBox CompanyNameText;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FI_FA_13_R01() {
            // The constructor does nothing else, so every condition starts as the field default
            // (null, false, or "0" for decimalPoint) until the caller sets the properties.
            InitializeComponent();
        }

        #region ローカル変数の設定

        /// <summary>
        /// 帳票ID
        /// </summary>
        public string ReportID {
            // Plain pass-through: the value is stored without checks and printed by
            // PageHeader_Format on each page header.
            set { this.reportID = value; }
            get { return this.reportID; }
        }
        /// <summary>
        /// 社名
        /// </summary>
        public string CompanyName {
            // Stored as given and printed in CompanyNameText. A null or empty value simply leaves
            // that box blank.
            set { this.companyName = value; }
            get { return this.companyName; }
        }
		/// <summary>
		/// 小数点以下ケタ数
		/// </summary>
		public string DecimalPoint {
			// Stored as the string given. No code in this class parses or applies it.
			set { this.decimalPoint = value; }
			get { return this.decimalPoint; }
		}
        /// <summary>
        /// 設置場所（開始）
        /// </summary>
        public string InstLocCodeFrom {
            // The four installation-location properties are independent, so setting only one end
            // leaves the other at its previous value or null.
            set { this.instLocCodeFrom = value; }
            get { return this.instLocCodeFrom; }
        }
        /// <summary>
        /// 設置場所名（開始）
        /// </summary>
        public string InstLocNameFrom {
            set { this.instLocNameFrom = value; }
            get { return this.instLocNameFrom; }
        }
        /// <summary>
        /// 設置場所（終了）
        /// </summary>
        public string InstLocCodeTo {
            set { this.instLocCodeTo = value; }
            get { return this.instLocCodeTo; }
        }
        /// <summary>
        /// 設置場所名（終了）
        /// </summary>
        public string InstLocNameTo {
            set { this.instLocNameTo = value; }
            get { return this.instLocNameTo; }
        }
        /// <summary>
        /// 部門種別
        /// </summary>
        public string DeptType {
            // Printed verbatim. A change made after some pages have formatted appears only on
            // later page headers.
            set { this.deptType = value; }
            get { return this.deptType; }
        }
        /// <summary>
        /// 部門グループコード
        /// </summary>
        public string DeptGroupCode {
            // The department group code, department code and department name are copied to three
            // separate header boxes, and nothing here checks that they belong together.
            set { this.deptGroupCode = value; }
            get { return this.deptGroupCode; }
        }
        ///<summary>
        ///部門コード
        ///</summary>
        public string DeptCode {
            set { this.deptCode = value; }
            get { return this.deptCode; }
        }
        ///<summary>
        ///部門名
        ///</summary>
        public string DeptName {
            set { this.deptName = value; }
            get { return this.deptName; }
        }
        /// <summary>
        /// 表示グループタイトル
        /// </summary>
        public string DispGroup {
            // Printed as the display group heading in DispGroupText.
            set { this.dispGroup = value; }
            get { return this.dispGroup; }
        }
        /// <summary>
        /// 資産種別コード
        /// </summary>
        public string AssetTypeCode {
            set { this.assetTypeCode = value; }
            get { return this.assetTypeCode; }
        }
        /// <summary>
        /// 資産種別名
        /// </summary>
        public string AssetTypeName {
            set { this.assetTypeName = value; }
            get { return this.assetTypeName; }
        }
        /// <summary>
        /// 資産区分(有形固定資産)
        /// </summary>
        public bool AssetClassYukei {
            // true checks the matching header check box on every page. The other three asset-class
            // flags work the same way.
            set { this.assetClassYukei = value; }
            get { return this.assetClassYukei; }
        }
        /// <summary>
        /// 資産区分(無形固定資産)
        /// </summary>
        public bool AssetClassMukei {
            set { this.assetClassMukei = value; }
            get { return this.assetClassMukei; }
        }
        /// <summary>
        /// 資産区分(繰延資産)
        /// </summary>
        public bool AssetClassKuri {
            set { this.assetClassKuri = value; }
            get { return this.assetClassKuri; }
        }
        /// <summary>
        /// 資産区分(その他資産)
        /// </summary>
        public bool AssetClassSonota {
            set { this.assetClassSonota = value; }
            get { return this.assetClassSonota; }
        }
        /// <summary>
        /// 分類種別コード１
        /// </summary>
        public string ClassTypeCode1 {
            // These setters assign the field without "this.", which has the same effect as the
            // other properties.
            set { classTypeCode1 = value; }
            get { return this.classTypeCode1; }
        }
        /// <summary>
        /// 分類種別名１
        /// </summary>
        public string ClassTypeName1 {
            set { classTypeName1 = value; }
            get { return this.classTypeName1; }
        }
        /// <summary>
        /// 分類種別コード２
        /// </summary>
        public string ClassTypeCode2 {
            set { classTypeCode2 = value; }
            get { return this.classTypeCode2; }
        }
        /// <summary>
        /// 分類種別名２
        /// </summary>
        public string ClassTypeName2 {
            set { classTypeName2 = value; }
            get { return this.classTypeName2; }
        }
        /// <summary>
        /// 分類種別コード３
        /// </summary>
        public string ClassTypeCode3 {
            set { classTypeCode3 = value; }
            get { return this.classTypeCode3; }
        }
        /// <summary>
        /// 分類種別名３
        /// </summary>
        public string ClassTypeName3 {
            set { classTypeName3 = value; }
            get { return this.classTypeName3; }
        }
        /// <summary>
        /// 分類種別コード４
        /// </summary>
        public string ClassTypeCode4 {
            set { classTypeCode4 = value; }
            get { return this.classTypeCode4; }
        }
        /// <summary>
        /// 分類種別名４
        /// </summary>
        public string ClassTypeName4 {
            set { classTypeName4 = value; }
            get { return this.classTypeName4; }
        }
        /// <summary>
        /// 分類コード１
        /// </summary>
        public string ClassCode1 {
            set { classCode1 = value; }
            get { return this.classCode1; }
        }
        /// <summary>
        /// 分類名１
        /// </summary>
        public string ClassName1 {
            set { className1 = value; }
            get { return this.className1; }
        }
        /// <summary>
        /// 分類コード２
        /// </summary>
        public string ClassCode2 {
            set { classCode2 = value; }
            get { return this.classCode2; }
        }
        /// <summary>
        /// 分類名２
        /// </summary>
        public string ClassName2 {
            set { className2 = value; }
            get { return this.className2; }
        }
        /// <summary>
        /// 分類コード３
        /// </summary>
        public string ClassCode3 {
            set { classCode3 = value; }
            get { return this.classCode3; }
        }
        /// <summary>
        /// 分類名３
        /// </summary>
        public string ClassName3 {
            set { className3 = value; }
            get { return this.className3; }
        }
        /// <summary>
        /// 分類コード４
        /// </summary>
        public string ClassCode4 {
            set { classCode4 = value; }
            get { return this.classCode4; }
        }
        /// <summary>
        /// 分類名４
        /// </summary>
        public string ClassName4 {
            set { className4 = value; }
            get { return this.className4; }
        }
        /// <summary>
        /// 資産グループコード
        /// </summary>
        public string AssetGrpCode {
            // The asset group code and name are kept apart and printed side by side.
            set { this.assetGrpCode = value; }
            get { return this.assetGrpCode; }
        }
        /// <summary>
        /// 資産グループ名
        /// </summary>
        public string AssetGrpName {
            set { this.assetGrpName = value; }
            get { return this.assetGrpName; }
        }
        /// <summary>
        /// プロジェクトコード
        /// </summary>
        public string ProjectCode {
            // When ProjectImplementFlg is true this must be non-null, because PageHeader_Format
            // calls Trim on it.
            set { projectCode = value; }
            get { return this.projectCode; }
        }
        /// <summary>
        /// プロジェクトNO
        /// </summary>
        public string ProjectNo {
            // The same non-null rule as ProjectCode applies when the flag is true. It is joined
            // after the code with a hyphen.
            set { projectNo = value; }
            get { return this.projectNo; }
        }
        /// <summary>
        /// プロジェクト名
        /// </summary>
        public string ProjectName {
            // Printed whenever the flag is true, even when the code/number pair is left blank.
            set { projectName = value; }
            get { return this.projectName; }
        }
        /// <summary>
        /// プロジェクト実施フラグ
        /// </summary>
        public bool ProjectImplementFlg {
            // When false, both project text boxes are blanked and ProjectLabel is hidden, whatever
            // ProjectCode, ProjectNo and ProjectName hold.
            set { projectImplementFlg = value; }
            get { return this.projectImplementFlg; }
        }
        /// <summary>
        /// 資産対象種別
        /// </summary>
        public string AssetObjectType {
            // Printed as given in AssetObjectTypeText.
            set { this.assetObjectType = value; }
            get { return this.assetObjectType; }
        }
        /// <summary>
        /// 出力項目区分１−１
        /// </summary>
        public string Output1ClassTypeCode1 {
            // Ends up in Output1ClassCode1Text. A non-empty value turns on the ClassName1Text
            // lookup for class "1" rows, and an empty string turns it off.
            set { this.output1ClassTypeCode1 = value; }
            get { return this.output1ClassTypeCode1; }
        }
        /// <summary>
        /// 出力項目区分１−２
        /// </summary>
        public string Output2ClassTypeCode1 {
            set { this.output2ClassTypeCode1 = value; }
            get { return this.output2ClassTypeCode1; }
        }
        /// <summary>
        /// 出力項目区分１−３
        /// </summary>
        public string Output3ClassTypeCode1 {
            set { this.output3ClassTypeCode1 = value; }
            get { return this.output3ClassTypeCode1; }
        }
        /// <summary>
        /// 出力項目区分２−１
        /// </summary>
        public string Output1ClassTypeCode2 {
            set { this.output1ClassTypeCode2 = value; }
            get { return this.output1ClassTypeCode2; }
        }
        /// <summary>
        /// 出力項目区分２−２
        /// </summary>
        public string Output2ClassTypeCode2 {
            set { this.output2ClassTypeCode2 = value; }
            get { return this.output2ClassTypeCode2; }
        }
        /// <summary>
        /// 出力項目区分２−３
        /// </summary>
        public string Output3ClassTypeCode2 {
            set { this.output3ClassTypeCode2 = value; }
            get { return this.output3ClassTypeCode2; }
        }
        /// <summary>
        /// 出力項目区分３−１
        /// </summary>
        public string Output1ClassTypeCode3 {
            set { this.output1ClassTypeCode3 = value; }
            get { return this.output1ClassTypeCode3; }
        }
        /// <summary>
        /// 出力項目区分３−２
        /// </summary>
        public string Output2ClassTypeCode3 {
            set { this.output2ClassTypeCode3 = value; }
            get { return this.output2ClassTypeCode3; }
        }
        /// <summary>
        /// 出力項目区分３−３
        /// </summary>
        public string Output3ClassTypeCode3 {
            set { this.output3ClassTypeCode3 = value; }
            get { return this.output3ClassTypeCode3; }
        }
        /// <summary>
        /// 出力項目区分４−１
        /// </summary>
        public string Output1ClassTypeCode4 {
            set { this.output1ClassTypeCode4 = value; }
            get { return this.output1ClassTypeCode4; }
        }
        /// <summary>
        /// 出力項目区分４−２
        /// </summary>
        public string Output2ClassTypeCode4 {
            set { this.output2ClassTypeCode4 = value; }
            get { return this.output2ClassTypeCode4; }
        }
        /// <summary>
        /// 出力項目区分４−３
        /// </summary>
        public string Output3ClassTypeCode4 {
            set { this.output3ClassTypeCode4 = value; }
            get { return this.output3ClassTypeCode4; }
        }
        /// <summary>
        /// 出力項目区分１−１名
        /// </summary>
        public string Output1ClassTypeName1 {
            // The output-name properties only label the header. Changing them never changes which
            // lookups Detail_Format makes.
            set { this.output1ClassTypeName1 = value; }
            get { return this.output1ClassTypeName1; }
        }
        /// <summary>
        /// 出力項目区分１−２名
        /// </summary>
        public string Output2ClassTypeName1 {
            set { this.output2ClassTypeName1 = value; }
            get { return this.output2ClassTypeName1; }
        }
        /// <summary>
        /// 出力項目区分１−３名
        /// </summary>
        public string Output3ClassTypeName1 {
            set { this.output3ClassTypeName1 = value; }
            get { return this.output3ClassTypeName1; }
        }
        /// <summary>
        /// 出力項目区分２−１名
        /// </summary>
        public string Output1ClassTypeName2 {
            set { this.output1ClassTypeName2 = value; }
            get { return this.output1ClassTypeName2; }
        }
        /// <summary>
        /// 出力項目区分２−2名
        /// </summary>
        public string Output2ClassTypeName2 {
            set { this.output2ClassTypeName2 = value; }
            get { return this.output2ClassTypeName2; }
        }
        /// <summary>
        /// 出力項目区分２−3名
        /// </summary>
        public string Output3ClassTypeName2 {
            set { this.output3ClassTypeName2 = value; }
            get { return this.output3ClassTypeName2; }
        }
        /// <summary>
        /// 出力項目区分３−１名
        /// </summary>
        public string Output1ClassTypeName3 {
            set { this.output1ClassTypeName3 = value; }
            get { return this.output1ClassTypeName3; }
        }
        /// <summary>
        /// 出力項目区分３−2名
        /// </summary>
        public string Output2ClassTypeName3 {
            set { this.output2ClassTypeName3 = value; }
            get { return this.output2ClassTypeName3; }
        }
        /// <summary>
        /// 出力項目区分３−3名
        /// </summary>
        public string Output3ClassTypeName3 {
            set { this.output3ClassTypeName3 = value; }
            get { return this.output3ClassTypeName3; }
        }
        /// <summary>
        /// 出力項目区分４−１名
        /// </summary>
        public string Output1ClassTypeName4 {
            set { this.output1ClassTypeName4 = value; }
            get { return this.output1ClassTypeName4; }
        }
        /// <summary>
        /// 出力項目区分４−2名
        /// </summary>
        public string Output2ClassTypeName4 {
            set { this.output2ClassTypeName4 = value; }
            get { return this.output2ClassTypeName4; }
        }
        /// <summary>
        /// 出力項目区分４−3名
        /// </summary>
        public string Output3ClassTypeName4 {
            set { this.output3ClassTypeName4 = value; }
            get { return this.output3ClassTypeName4; }
        }
        ///<summary>
        ///共通情報
        ///</summary>
        public CommonData CommonData {
            // Must be set before rows are formatted if GetClassName is to receive it. The object
            // is forwarded as-is.
            set { this.commonData = value; }
            get { return this.commonData; }
        }
        #endregion
        #region アクティブレポートのイベント

        /// <summary>
        /// PageHeader.Format イベント 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        private void PageHeader_Format(object sender, EventArgs eArgs) {
            // Runs for each page header, so every page reprints the same stored conditions,
            // reading the fields at that moment. The order of most assignments does not matter,
            // but the output-code copies further down must happen before the page's detail rows
            // format.
            this.ReportIDText.Text = this.reportID;                         // 帳票ID
            this.CompanyNameText.Text = this.companyName;                   // 社名
            // DateTime.Now is read on each page, so pages printed across a second boundary carry
            // different times. In this custom format, "/" is replaced by the current culture's
            // date separator, and HH gives a 24-hour clock.
            this.DateText.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");   // 出力日時

            // The start and end codes and names are copied independently, so a null end just
            // prints blank.
            this.InstLocCodeFromText.Text = this.instLocCodeFrom;           //設置場所（開始）
            this.InstLocNameFromText.Text = this.instLocNameFrom;           //設置場所名（開始）
            this.InstLocCodeToText.Text = this.instLocCodeTo;               //設置場所（終了)
            this.InstLocNameToText.Text = this.instLocNameTo;               //設置場所名（終了）
            this.deptTypeText.Text = this.deptType;                         //部門種別
            this.DeptGroupCodeText.Text = this.deptGroupCode;               // 部門グループコード
            this.DeptCodeHeaderText.Text = this.deptCode;                   // 部門コード
            this.DeptNameHeaderText.Text = this.deptName;                   // 部門名
            this.DispGroupText.Text = this.dispGroup;                       // 表示グループタイトル
            this.AssetTypeCodeText.Text = this.assetTypeCode;               // 資産種別コード
            this.AssetTypeNameText.Text = this.assetTypeName;               // 資産種別名
            // The four check boxes mirror the boolean flags directly. Unchecked means the flag was
            // false or never set.
            this.AssetClassYukeiCheckBox.Checked = this.assetClassYukei;    // 資産区分(有形固定資産)
            this.AssetClassMukeiCheckBox.Checked = this.assetClassMukei;    // 資産区分(無形固定資産)
            this.AssetClassKuriCheckbox.Checked = this.assetClassKuri;      // 資産区分(繰延資産)
            this.AssetClassSonotaCheckbox.Checked = this.assetClassSonota;  // 資産区分(その他資産)
            // The classification header block is copied pair by pair from the fields, with no
            // trimming or joining.
            this.ClassTypeCodeText1.Text = this.classTypeCode1;             // 分類種別コード１
            this.ClassTypeNameText1.Text = this.classTypeName1;             // 分類種別名１
            this.ClassTypeCodeText2.Text = this.classTypeCode2;             // 分類種別コード２
            this.ClassTypeNameText2.Text = this.classTypeName2;             // 分類種別名２
            this.ClassTypeCodeText3.Text = this.classTypeCode3;             // 分類種別コード３
            this.ClassTypeNameText3.Text = this.classTypeName3;             // 分類種別名３
            this.ClassTypeCodeText4.Text = this.classTypeCode4;             // 分類種別コード４
            this.ClassTypeNameText4.Text = this.classTypeName4;             // 分類種別名４
            this.ClassCodeText1.Text = this.classCode1;                     // 分類コード１
            this.ClassNameText1.Text = this.className1;                     // 分類名１
            this.ClassCodeText2.Text = this.classCode2;                     // 分類コード２
            this.ClassNameText2.Text = this.className2;                     // 分類名２
            this.ClassCodeText3.Text = this.classCode3;                     // 分類コード３
            this.ClassNameText3.Text = this.className3;                     // 分類名３
            this.ClassCodeText4.Text = this.classCode4;                     // 分類コード４
            this.ClassNameText4.Text = this.className4;                     // 分類名４
            // The asset group code and name end the plain copies. Conditional logic starts with
            // the project block.
            this.AssetGrpCodeText.Text = this.assetGrpCode;                 // 資産グループコード            
            this.AssetGrpNameText.Text = this.assetGrpName;                 // 資産グループ名

			// Project details appear only when the flag is set. The else branch clears the boxes
			// so nothing from an earlier page lingers.
			if (this.projectImplementFlg) {
				// Both parts must be non-blank after Trim. For example, code "P01" with number "
				// " trims the number to length 0, so the code box is cleared instead of showing
				// "P01-".
				if (this.projectCode.Trim().Length != 0 && this.projectNo.Trim().Length != 0) {
					// For example, code "P01" and number "3" print as "P01-3". The untrimmed
					// values are joined, so surrounding spaces are kept.
					this.ProjectCodeText.Text = this.projectCode + "-" + this.projectNo;  // プロジェクトコード
				} else {
					// Cleared rather than showing half a code when either part is blank.
					this.ProjectCodeText.Text = string.Empty;                             // プロジェクトコード
				}
				// The name is printed even when the code box was just cleared.
				this.ProjectNameText.Text = this.projectName;                       // プロジェクト名
				// The label is re-shown on each page because the else branch may have hidden it on
				// an earlier run.
				this.ProjectLabel.Visible = true;                                   // プロジェクトラベル表示
			} else {
				// With the flag off, both boxes are emptied without reading projectCode or
				// projectNo, so nulls are harmless here.
				this.ProjectCodeText.Text = string.Empty;                           // プロジェクトコード
				this.ProjectNameText.Text = string.Empty;                           // プロジェクト名
				this.ProjectLabel.Visible = false;                                  // プロジェクトラベル非表示
			}
			// The asset object type is printed whether or not the project block is shown.
			this.AssetObjectTypeText.Text = this.assetObjectType;                   // 資産対象種別
            // Detail_Format reads these twelve code boxes back to decide which lookups to run.
            // Removing or reordering these copies after the detail formats would change which
            // class names are fetched.
            this.Output1ClassCode1Text.Text = this.output1ClassTypeCode1;       //出力項目区分１−１
            this.Output2ClassCode1Text.Text = this.output2ClassTypeCode1;       //出力項目区分１−２
            this.Output3ClassCode1Text.Text = this.output3ClassTypeCode1;       //出力項目区分１−３
            this.Output1ClassCode2Text.Text = this.output1ClassTypeCode2;       //出力項目区分２−１
            this.Output2ClassCode2Text.Text = this.output2ClassTypeCode2;       //出力項目区分２−２
            this.Output3ClassCode2Text.Text = this.output3ClassTypeCode2;       //出力項目区分２−３
            this.Output1ClassCode3Text.Text = this.output1ClassTypeCode3;       //出力項目区分３−１
            this.Output2ClassCode3Text.Text = this.output2ClassTypeCode3;       //出力項目区分３−２
            this.Output3ClassCode3Text.Text = this.output3ClassTypeCode3;       //出力項目区分３−３
            this.Output1ClassCode4Text.Text = this.output1ClassTypeCode4;       //出力項目区分４−１
            this.Output2ClassCode4Text.Text = this.output2ClassTypeCode4;       //出力項目区分４−２
            this.Output3ClassCode4Text.Text = this.output3ClassTypeCode4;       //出力項目区分４−３
            // The names are read through the properties rather than the fields. The getters return
            // the same fields, so the result is identical.
            this.Output1ClassName1Text.Text = this.Output1ClassTypeName1;       //出力項目区分１−１名
            this.Output2ClassName1Text.Text = this.Output2ClassTypeName1;       //出力項目区分１−２名
            this.Output3ClassName1Text.Text = this.Output3ClassTypeName1;       //出力項目区分１−３名
            this.Output1ClassName2Text.Text = this.Output1ClassTypeName2;       //出力項目区分２−１名
            this.Output2ClassName2Text.Text = this.Output2ClassTypeName2;       //出力項目区分２−2名
            this.Output3ClassName2Text.Text = this.Output3ClassTypeName2;       //出力項目区分２−3名
            this.Output1ClassName3Text.Text = this.Output1ClassTypeName3;       //出力項目区分３−１名
            this.Output2ClassName3Text.Text = this.Output2ClassTypeName3;       //出力項目区分３−2名
            this.Output3ClassName3Text.Text = this.Output3ClassTypeName3;       //出力項目区分３−3名
            this.Output1ClassName4Text.Text = this.Output1ClassTypeName4;       //出力項目区分４−１名
            this.Output2ClassName4Text.Text = this.Output2ClassTypeName4;       //出力項目区分４−2名
            this.Output3ClassName4Text.Text = this.Output3ClassTypeName4;       //出力項目区分４−3名
        }

        /// <summary>
        /// Sets the printer name to an empty string, then A4 paper in landscape, before the first
        /// page is laid out. The sender is cast to ActiveReport3 separately for each of the three
        /// settings.
        /// </summary>
        private void FI_FA_13_R01_ReportStart(object sender, EventArgs eArgs) {
            //'---------------
            //'　印刷時用紙給紙装置選択
            //'---------------
            (sender as ActiveReport3).Document.Printer.PrinterName = "";

            //'---------------
            //'　用紙設定
            //'---------------
            (sender as ActiveReport3).PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            (sender as ActiveReport3).PageSettings.Orientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// Runs for each detail row. It maps the row's class code "1" to "4" to a class name, then
        /// fills ClassName1Text to ClassName3Text from the matching output codes in the page
        /// header. For any other code, no branch runs and AssetClassNameText and the three name
        /// boxes are left as they are.
        /// </summary>
        private void Detail_Format(object sender, EventArgs eArgs) {

            // The three locals are reset to empty on every row. A slot with a blank output code
            // therefore writes an empty name instead of reusing a name fetched for an earlier row.
            string outputClassName1 = string.Empty;
            string outputClassName2 = string.Empty;
            string outputClassName3 = string.Empty;

            // ヘッダラベル「資産区分」
            if (this.AssetClassText.Text == "1") {
                // The class code is compared as an exact string, so the text must be exactly "1",
                // with no padding, for this branch to run.
                this.AssetClassNameText.Text = "有形固定資産";

                // 分類区分・表示順１−１の出力項目分類が指定されている場合
                if (this.Output1ClassCode1Text.Text.Length > 0) {
                    // Fetches the name for slot 1 of class "1". The call passes the shared
                    // CommonData, the row's list number and detail line number, the output code,
                    // and the class code "1".
                    outputClassName1 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output1ClassCode1Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Assigned outside the if, so a blank Output1ClassCode1Text yields an empty
                // ClassName1Text on this row.
                this.ClassName1Text.Text = outputClassName1;

                // 分類区分・表示順１−２の出力項目分類が指定されている場合
                if (this.Output2ClassCode1Text.Text.Length > 0) {
                    outputClassName2 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output2ClassCode1Text.Text
                                                             , this.AssetClassText.Text);
                }
                // For example, if Output2ClassCode1Text is empty, outputClassName2 stays empty and
                // ClassName2Text is cleared.
                this.ClassName2Text.Text = outputClassName2;

                // 分類区分・表示順１－３の出力項目分類が指定されている場合
                if (this.Output3ClassCode1Text.Text.Length > 0) {
                    outputClassName3 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output3ClassCode1Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 3 of class "1". Up to three GetClassName calls are made per row, one for
                // each non-empty code.
                this.ClassName3Text.Text = outputClassName3;
            } else if (this.AssetClassText.Text == "2") {
                // The class "2" branch reads the codes suffixed 2, such as Output1ClassCode2Text,
                // while writing the same three detail boxes.
                this.AssetClassNameText.Text = "無形固定資産";

                // 分類区分・表示順２－１の出力項目分類が指定されている場合
                if (this.Output1ClassCode2Text.Text.Length > 0) {
                    // For example, on a row with class "2" and Output1ClassCode2Text "A", this
                    // call gets "A" and "2", and its result goes to ClassName1Text.
                    outputClassName1 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output1ClassCode2Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Written even when no lookup ran, keeping the slot empty for this row.
                this.ClassName1Text.Text = outputClassName1;

                // 分類区分・表示順２−２の出力項目分類が指定されている場合
                if (this.Output2ClassCode2Text.Text.Length > 0) {
                    outputClassName2 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output2ClassCode2Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 2 of class "2". It is cleared when Output2ClassCode2Text is empty.
                this.ClassName2Text.Text = outputClassName2;

                // 分類区分・表示順２−３の出力項目分類が指定されている場合
                if (this.Output3ClassCode2Text.Text.Length > 0) {
                    outputClassName3 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output3ClassCode2Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 3 of class "2".
                this.ClassName3Text.Text = outputClassName3;
            } else if (this.AssetClassText.Text == "3") {
                // The class "3" branch uses the codes suffixed 3.
                this.AssetClassNameText.Text = "繰延資産";

                // 分類区分・表示順３−１の出力項目分類が指定されている場合
                if (this.Output1ClassCode3Text.Text.Length > 0) {
                    // Slot 1 of class "3" is looked up only when Output1ClassCode3Text is
                    // non-empty.
                    outputClassName1 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output1ClassCode3Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Written unconditionally, like the other slots.
                this.ClassName1Text.Text = outputClassName1;

                // 分類区分・表示順３−２の出力項目分類が指定されている場合
                if (this.Output2ClassCode3Text.Text.Length > 0) {
                    outputClassName2 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output2ClassCode3Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 2 of class "3".
                this.ClassName2Text.Text = outputClassName2;

                // 分類区分・表示順３−３の出力項目分類が指定されている場合
                if (this.Output3ClassCode3Text.Text.Length > 0) {
                    outputClassName3 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output3ClassCode3Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 3 of class "3".
                this.ClassName3Text.Text = outputClassName3;
            } else if (this.AssetClassText.Text == "4") {
                // The class "4" branch uses the codes suffixed 4. Codes other than "1" to "4" fall
                // past this branch without touching any text box.
                this.AssetClassNameText.Text = "その他資産";

                // 分類区分・表示順４−１の出力項目分類が指定されている場合
                if (this.Output1ClassCode4Text.Text.Length > 0) {
                    // Slot 1 of class "4", passing the row's list and line numbers as in the other
                    // branches.
                    outputClassName1 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output1ClassCode4Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Written even when no lookup ran, so the slot is empty for this row.
                this.ClassName1Text.Text = outputClassName1;

                // 分類区分・表示順４−２の出力項目分類が指定されている場合
                if (this.Output2ClassCode4Text.Text.Length > 0) {
                    outputClassName2 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output2ClassCode4Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 2 of class "4".
                this.ClassName2Text.Text = outputClassName2;

                // 分類区分・表示順４－３の出力項目分類が指定されている場合
                if (this.Output3ClassCode4Text.Text.Length > 0) {
                    outputClassName3 = BL_FI_FA_13_R01.GetClassName(this.CommonData
                                                             , this.AssetListNoText.Text
                                                             , this.AssetListDtilLineNoText.Text
                                                             , this.Output3ClassCode4Text.Text
                                                             , this.AssetClassText.Text);
                }
                // Slot 3 of class "4". The method ends without a default branch.
                this.ClassName3Text.Text = outputClassName3;
            }
        }

        #endregion
    }
}
