/*
 * Serves a search form for report FI_FA_13_R01. Code boxes post back to TextChanged handlers that
 * look each code up, show the returned name in the paired label, and move focus onward along a
 * fixed entry chain, or back to the same box when the code is unknown. Asset-class checkboxes
 * enable their class-type and class-code boxes, or clear and disable them. Preview and Print both
 * call checkPrintData, which copies every input into the shared searchCondition field, validates
 * it and counts rows, asking the browser to confirm when the count is above the printable limit.
 * Only after it returns true is a startup script built from searchCondition.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Norrivio.Allegro;
using Norrivio.Allegro.Web;
using Norrivio.Allegro.CM.MS;
using Norrivio.Allegro.Web.WebControls;
using Norrivio.Allegro.FI;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    /// Relies on InputPageBase for CommonData, ProjImplementFlg, ProjectCodeLength, FocusControl
    /// and HtmlMessage. Every master lookup and the final row count receive CommonData unchanged
    /// from this page.
    /// </summary>
    public class FI_FA_13_S01 : Norrivio.Allegro.Web.InputPageBase
    {
        #region コントロール

        protected Header Header1;
        protected System.Web.UI.WebControls.Label MessageLabel;
        /// <summary>
        /// Lower bound of the installation-location range. Its handler validates the code and then
        /// sends focus to InstLocCodeToText, the upper bound. Both bounds are trimmed before they
        /// are copied into searchCondition.
        /// </summary>
        protected CustomTextBox InstLocCodeFromText;
        protected EncodeLabel InstLocNameFromLabel;
        protected CustomTextBox InstLocCodeToText;
        protected EncodeLabel InstLocNameToLabel;
        /// <summary>
        /// Its SelectedIndex is appended to the ID passed to FocusControl, so focus lands on the
        /// radio item currently chosen; index 1 gives DeptTypeRadioButtonList_1. Its SelectedValue
        /// becomes searchCondition.DeptType.
        /// </summary>
        protected CustomRadioButtonList DeptTypeRadioButtonList;
        /// <summary>
        /// Governs DeptCodeText. DeptGroupCodeNumber_TextChanged enables the department box when
        /// this box has any text, and clears and disables it when this box is empty.
        /// </summary>
        protected NumberBox DeptGroupCodeNumber;
        protected CustomTextBox DeptCodeText;
        protected EncodeLabel DeptNameLabel;
        /// <summary>
        /// No change handler is attached to this box in InitializeComponent. It is the focus target
        /// after the department entries, and its trimmed text is copied into
        /// searchCondition.DispGroup.
        /// </summary>
        protected NumberBox DispGroupNumber;
        protected CustomTextBox AssetTypeCodeText;
        protected EncodeLabel AssetTypeNameLable;
        /// <summary>
        /// First of four asset-class blocks, each made of a checkbox, a class-type code and name,
        /// and a class code and name, all following one pattern. The digit suffix 1 to 4 matches
        /// the group string passed to ClassType.IsExists and Class.IsExists. The order Yukei,
        /// Mukei, Kuri, Sonota is the focus order between blocks.
        /// </summary>
        protected CustomCheckBox AssetClassYukeiCheckBox;
        protected CustomTextBox ClassTypeCodeText1;
        protected EncodeLabel ClassTypeNameLable1;
        protected CustomTextBox ClassCodeText1;
        protected EncodeLabel ClassNameLable1;
        protected CustomCheckBox AssetClassMukeiCheckBox;
        protected CustomTextBox ClassTypeCodeText2;
        protected EncodeLabel ClassTypeNameLable2;
        protected CustomTextBox ClassCodeText2;
        protected EncodeLabel ClassNameLable2;
        protected CustomCheckBox AssetClassKuriCheckbox;
        protected CustomTextBox ClassTypeCodeText3;
        protected EncodeLabel ClassTypeNameLable3;
        protected CustomTextBox ClassCodeText3;
        protected EncodeLabel ClassNameLable3;
        protected CustomCheckBox AssetClassSonotaCheckbox;
        protected CustomTextBox ClassTypeCodeText4;
        protected EncodeLabel ClassTypeNameLable4;
        protected CustomTextBox ClassCodeText4;
        protected EncodeLabel ClassNameLable4;
        protected CustomTextBox AssetGrpCodeText;
        protected EncodeLabel AssetGrpNameLabel;
        protected EncodeLabel ProjectCodeLabel;
        /// <summary>
        /// Page_Load hides this box when ProjImplementFlg is false. checkPrintData still reads its
        /// text into searchCondition.Project and splits it with divideCombinationCode.
        /// </summary>
        protected CustomTextBox ProjectCodeText;
        protected EncodeLabel ProjectNameLabel;
        /// <summary>
        /// Its SelectedIndex builds the focus ID used after the asset-group and project boxes. Its
        /// SelectedValue is sent to the report as AssetObjectType.
        /// </summary>
        protected CustomRadioButtonList AssetObjectTypeRadioButtonList;
        protected EncodeLabel FindRecordsLabel;
        protected CustomImageButton PreviewButton;
        protected CustomImageButton PrintButton;
        protected CustomImageButton CloseButton;
        /// <summary>
        /// Carries the retry marker between server and browser. checkPrintData sets it to "R" when
        /// the row count exceeds the printable limit. The next postback that still holds "R" skips
        /// that limit check once and resets the field. The confirm script clears it if the user
        /// cancels.
        /// </summary>
        protected HtmlInputHidden postCountHidden;
        /// <summary>
        /// Receives, on every request, the string form of the bool returned by
        /// Report.ShowsPrintDialog, so each rendered page carries that report setting.
        /// </summary>
        protected EncodeLabel ShowsPrintDialogLabel;
        /// <summary>
        /// The twelve output class-type boxes form a three-by-four grid. The OutputN prefix (1 to
        /// 3) is the slot, and the trailing digit (1 to 4) is the class group checked by
        /// ClassType.IsExists. Focus walks slots 1, 2, 3 within a group before moving to the next
        /// group, and ends at PreviewButton.
        /// </summary>
        protected CustomTextBox Output1ClassTypeCodeText1;
        protected EncodeLabel Output1ClassTypeNameLable1;
        protected CustomTextBox Output1ClassTypeCodeText2;
        protected EncodeLabel Output1ClassTypeNameLable2;
        protected CustomTextBox Output1ClassTypeCodeText3;
        protected EncodeLabel Output1ClassTypeNameLable3;
        protected CustomTextBox Output1ClassTypeCodeText4;
        protected EncodeLabel Output1ClassTypeNameLable4;
        protected CustomTextBox Output2ClassTypeCodeText1;
        protected EncodeLabel Output2ClassTypeNameLable1;
        protected CustomTextBox Output2ClassTypeCodeText2;
        protected EncodeLabel Output2ClassTypeNameLable2;
        protected CustomTextBox Output2ClassTypeCodeText3;
        protected EncodeLabel Output2ClassTypeNameLable3;
        protected CustomTextBox Output2ClassTypeCodeText4;
        protected EncodeLabel Output2ClassTypeNameLable4;
        protected CustomTextBox Output3ClassTypeCodeText1;
        protected EncodeLabel Output3ClassTypeNameLable1;
        protected CustomTextBox Output3ClassTypeCodeText2;
        protected EncodeLabel Output3ClassTypeNameLable2;
        protected CustomTextBox Output3ClassTypeCodeText3;
        protected EncodeLabel Output3ClassTypeNameLable3;
        protected CustomTextBox Output3ClassTypeCodeText4;
        protected EncodeLabel Output3ClassTypeNameLable4;

        #endregion
        #region メンバ変数

        /// <summary>
        /// 印刷パラメータを保持するオブジェクト
        /// </summary>
        private IF_FI_FA_13_S01_SearchCondition searchCondition = new IF_FI_FA_13_S01_SearchCondition();

        #endregion
        #region イベントハンドラ

        /// <summary>
        /// ページロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Cleared on every request because Label text persists across postbacks in view state.
            // Without this, an alert from an earlier postback would still show after the user had
            // corrected the input.
            this.MessageLabel.Text = string.Empty;

            // Evaluated on every request, not only the first. It uses the same report ID and
            // ScreenType.Search that checkPrintData passes to GetPrintableCount.
            this.ShowsPrintDialogLabel.Text = Norrivio.Allegro.CM.MS.Report.ShowsPrintDialog(
                this.CommonData, "FI_FA_13_R01", Norrivio.Allegro.Report.ScreenType.Search).ToString();

            // The initial control state is set only on the first request. On postbacks, the
            // enabled flags and texts set by the change handlers persist in view state, and
            // resetting them here would undo the user's choices.
            if (!IsPostBack)
            {
                // The department box and all class boxes start disabled because each depends on a
                // parent input: DeptGroupCodeNumber for the department, and the matching
                // asset-class checkbox for each class-type and class-code pair.
                this.DeptCodeText.Enabled = false;
                this.ClassTypeCodeText1.Enabled = false;
                this.ClassTypeCodeText2.Enabled = false;
                this.ClassTypeCodeText3.Enabled = false;
                this.ClassTypeCodeText4.Enabled = false;
                this.ClassCodeText1.Enabled = false;
                this.ClassCodeText2.Enabled = false;
                this.ClassCodeText3.Enabled = false;
                this.ClassCodeText4.Enabled = false;

                // プロジェクト実施フラグが「使用する」場合
                if (base.ProjImplementFlg == true)
                {
                    // When projects are in use, only visibility is set; the caption label and
                    // NextControlID keep the values they already hold.
                    this.ProjectCodeText.Visible = true;
                }
                // プロジェクト実施フラグが「使用しない」場合
                else
                {
                    // When projects are not in use, the code box is hidden and its name cleared.
                    // The caption label is set to a single full-width space (U+3000) rather than
                    // to an empty string.
                    this.ProjectCodeText.Visible = false;
                    this.ProjectNameLabel.Text = string.Empty;
                    this.ProjectCodeLabel.Text = "\u3000";
                    // Points the entry chain past the hidden project box. This matches the else
                    // branches in AssetGrpCodeText_TextChanged, which focus the object-type radio
                    // list when ProjImplementFlg is false.
                    this.AssetGrpCodeText.NextControlID = "AssetObjectTypeRadioButtonList";
                }
            }
        }

        /// <summary>
        /// OnInitイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: ASP.NET Web フォーム デザイナによって必要とされます。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load, PreRender, click and
            // change handlers are attached before the page raises those events.
            base.OnInit(e);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// コードの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PreviewButton.Click += new System.Web.UI.ImageClickEventHandler(this.PreviewButton_Click);
            this.PrintButton.Click += new System.Web.UI.ImageClickEventHandler(this.PrintButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
            this.PreRender += new System.EventHandler(this.Page_PreRender);

            this.DeptGroupCodeNumber.TextChanged += new System.EventHandler(this.DeptGroupCodeNumber_TextChanged);
            this.DeptCodeText.TextChanged += new System.EventHandler(this.DeptCodeText_TextChanged);
            this.AssetTypeCodeText.TextChanged += new System.EventHandler(this.AssetTypeCodeText_TextChanged);
            this.AssetClassYukeiCheckBox.CheckedChanged += new System.EventHandler(this.AssetClassYukeiCheckBox_CheckedChanged);
            this.AssetClassMukeiCheckBox.CheckedChanged += new System.EventHandler(this.AssetClassMukeiCheckBox_CheckedChanged);
            this.AssetClassKuriCheckbox.CheckedChanged += new System.EventHandler(this.AssetClassKuriCheckbox_CheckedChanged);
            this.AssetClassSonotaCheckbox.CheckedChanged += new System.EventHandler(this.AssetClassSonotaCheckbox_CheckedChanged);
            this.ClassTypeCodeText1.TextChanged += new System.EventHandler(this.ClassTypeCodeText1_TextChanged);
            this.ClassCodeText1.TextChanged += new System.EventHandler(this.ClassCodeText1_TextChanged);
            this.ClassTypeCodeText2.TextChanged += new System.EventHandler(this.ClassTypeCodeText2_TextChanged);
            this.ClassCodeText2.TextChanged += new System.EventHandler(this.ClassCodeText2_TextChanged);
            this.ClassTypeCodeText3.TextChanged += new System.EventHandler(this.ClassTypeCodeText3_TextChanged);
            this.ClassCodeText3.TextChanged += new System.EventHandler(this.ClassCodeText3_TextChanged);
            this.ClassTypeCodeText4.TextChanged += new System.EventHandler(this.ClassTypeCodeText4_TextChanged);
            this.ClassCodeText4.TextChanged += new System.EventHandler(this.ClassCodeText4_TextChanged);
            this.AssetGrpCodeText.TextChanged += new System.EventHandler(this.AssetGrpCodeText_TextChanged);
            this.ProjectCodeText.TextChanged += new System.EventHandler(this.ProjectCodeText_TextChanged);

            this.Output1ClassTypeCodeText1.TextChanged += new System.EventHandler(this.Output1ClassTypeCodeText1_TextChanged);
            this.Output2ClassTypeCodeText1.TextChanged += new System.EventHandler(this.Output2ClassTypeCodeText1_TextChanged);
            this.Output3ClassTypeCodeText1.TextChanged += new System.EventHandler(this.Output3ClassTypeCodeText1_TextChanged);
            this.Output1ClassTypeCodeText2.TextChanged += new System.EventHandler(this.Output1ClassTypeCodeText2_TextChanged);
            this.Output2ClassTypeCodeText2.TextChanged += new System.EventHandler(this.Output2ClassTypeCodeText2_TextChanged);
            this.Output3ClassTypeCodeText2.TextChanged += new System.EventHandler(this.Output3ClassTypeCodeText2_TextChanged);
            this.Output1ClassTypeCodeText3.TextChanged += new System.EventHandler(this.Output1ClassTypeCodeText3_TextChanged);
            this.Output2ClassTypeCodeText3.TextChanged += new System.EventHandler(this.Output2ClassTypeCodeText3_TextChanged);
            this.Output3ClassTypeCodeText3.TextChanged += new System.EventHandler(this.Output3ClassTypeCodeText3_TextChanged);
            this.Output1ClassTypeCodeText4.TextChanged += new System.EventHandler(this.Output1ClassTypeCodeText4_TextChanged);
            this.Output2ClassTypeCodeText4.TextChanged += new System.EventHandler(this.Output2ClassTypeCodeText4_TextChanged);
            this.Output3ClassTypeCodeText4.TextChanged += new System.EventHandler(this.Output3ClassTypeCodeText4_TextChanged);

            this.InstLocCodeFromText.TextChanged += new System.EventHandler(this.InstLocCodeFromText_TextChanged);
            this.InstLocCodeToText.TextChanged += new System.EventHandler(this.InstLocCodeToText_TextChanged);
        }

        /// <summary>
        /// PreRenderイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_PreRender(object sender, System.EventArgs e)
        {
            // 設置場所コードFromにフォーカスを設定する
            this.FocusControl("InstLocCodeFromText");
        }

        /// <summary>
        /// 設置場所コードFromテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void InstLocCodeFromText_TextChanged(object sender, System.EventArgs e)
        {
            // Text made only of spaces counts as blank after Trim. A blank entry clears the name
            // and moves on without a lookup; otherwise the trimmed code is looked up.
            if (this.InstLocCodeFromText.Text.Trim().Length == 0)
            {
                this.InstLocNameFromLabel.Text = string.Empty;
                this.FocusControl("InstLocCodeToText", sender);
            }
            else
            {
                string instLocName = string.Empty;
                // IsExists fills instLocName through ref. The label receives that value whether or
                // not the code was found, so for an unknown code it shows whatever the lookup left
                // there, which may be the initial empty string.
                bool existsInstLoc = InstLoc.IsExists(this.CommonData, this.InstLocCodeFromText.Text.Trim(), ref instLocName);
                this.InstLocNameFromLabel.Text = instLocName;

                // A found code advances focus to the upper-bound box. An unknown code keeps focus
                // here, so the user corrects it before moving on.
                if (existsInstLoc == true)
                {
                    this.FocusControl("InstLocCodeToText", sender);
                }
                else
                {
                    this.FocusControl("InstLocCodeFromText", sender);
                }
            }
        }

        /// <summary>
        /// 設置場所コードToテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void InstLocCodeToText_TextChanged(object sender, System.EventArgs e)
        {
            // Same flow as the lower bound, except that the next control is the currently selected
            // department-type radio item.
            if (this.InstLocCodeToText.Text.Trim().Length == 0)
            {
                this.InstLocNameToLabel.Text = string.Empty;
                // For SelectedIndex 0 the ID becomes DeptTypeRadioButtonList_0. With no item
                // selected, SelectedIndex is -1, which gives DeptTypeRadioButtonList_-1.
                this.FocusControl("DeptTypeRadioButtonList_" + this.DeptTypeRadioButtonList.SelectedIndex, sender);
            }
            else
            {
                string instLocName = string.Empty;
                bool existsInstLoc = InstLoc.IsExists(this.CommonData, this.InstLocCodeToText.Text.Trim(), ref instLocName);
                this.InstLocNameToLabel.Text = instLocName;

                // On success, focus goes to the department-type radio item; on failure, it stays
                // on the upper-bound box.
                if (existsInstLoc == true)
                {
                    this.FocusControl("DeptTypeRadioButtonList_" + this.DeptTypeRadioButtonList.SelectedIndex, sender);
                }
                else
                {
                    this.FocusControl("InstLocCodeToText", sender);
                }
            }
        }

        /// <summary>
        /// DeptGroupCodeNumberの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void DeptGroupCodeNumber_TextChanged(object sender, System.EventArgs e)
        {
            // Tests the untrimmed length, where the other handlers test trimmed text, so any text
            // at all enables the department box and moves focus into it.
            if (this.DeptGroupCodeNumber.Text.Length != 0)
            {
                // 値の入力ありの場合

                // 部門コードを入力可能にする
                this.DeptCodeText.Enabled = true;

                // 部門コードにフォーカスを移動する
                this.FocusControl("DeptCodeText", sender);
            }
            else
            {
                // 値の入力がない場合

                this.DeptCodeText.Text = string.Empty;
                // The department code and name are cleared along with disabling the box.
                // checkPrintData reads DeptCodeText.Text without looking at Enabled, so a leftover
                // code would otherwise still reach searchCondition.DeptCode.
                this.DeptNameLabel.Text = string.Empty;
                this.DeptCodeText.Enabled = false;
                this.FocusControl("DispGroupNumber", sender);
            }
        }

        /// <summary>
        /// 部門コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void DeptCodeText_TextChanged(object sender, System.EventArgs e)
        {
            // A blank department skips the lookup, clears its name and continues to
            // DispGroupNumber.
            if (this.DeptCodeText.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.DeptNameLabel.Text = string.Empty;
                this.FocusControl("DispGroupNumber", sender);
            }
            else
            {
                // 入力がある場合

                string deptName = string.Empty;
                // The lookup is made as of today, passed as a yyyy/MM/dd string. In a custom .NET
                // format the slash is the current culture's date separator, so the exact text
                // depends on the server culture.
                bool existsDept = Dept.IsExists(this.CommonData, this.DeptCodeText.Text.Trim(),
                    ref deptName, DateTime.Today.ToString("yyyy/MM/dd"));

                // Both branches write deptName to the label. They differ only in where focus goes:
                // onward to DispGroupNumber on success, back to DeptCodeText on failure.
                if (existsDept == true)
                {
                    this.DeptNameLabel.Text = deptName;

                    this.FocusControl("DispGroupNumber", sender);
                }
                else
                {
                    this.DeptNameLabel.Text = deptName;

                    this.FocusControl("DeptCodeText", sender);
                }
            }
        }

        /// <summary>
        /// 資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void AssetTypeCodeText_TextChanged(object sender, System.EventArgs e)
        {
            // A blank asset type clears its name and continues to the first asset-class checkbox
            // without a lookup.
            if (this.AssetTypeCodeText.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.AssetTypeNameLable.Text = string.Empty;
                this.FocusControl("AssetClassYukeiCheckBox", sender);
            }
            else
            {
                // 入力がある場合
                string assetTypeName = string.Empty;
                string projFlag = string.Empty;
                string stockFlag = string.Empty;
                string projectinputFlagAssetType = string.Empty;
                // Of the four ref outputs, only the name is used here; projFlag, stockFlag and
                // projectinputFlagAssetType are filled and then discarded when the handler
                // returns.
                bool existsAssetType = AssetType.IsExists(this.CommonData, this.AssetTypeCodeText.Text.Trim(),
                    ref assetTypeName, ref projFlag, ref stockFlag, ref projectinputFlagAssetType);

                this.AssetTypeNameLable.Text = assetTypeName;

                // The label has already been set above, so this branch decides focus only: onward
                // to the tangible checkbox, or back to the asset-type box.
                if (existsAssetType == true)
                {
                    this.FocusControl("AssetClassYukeiCheckBox", sender);
                }
                else
                {
                    this.FocusControl("AssetTypeCodeText", sender);
                }
            }
        }

        /// <summary>
        /// 資産分類【有形固定資産】チェックボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void AssetClassYukeiCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking the box enables both class boxes of the first block and focuses its
            // class-type box, because a class code cannot be validated without a type.
            if (this.AssetClassYukeiCheckBox.Checked)
            {
                this.ClassTypeCodeText1.Enabled = true;
                this.ClassCodeText1.Enabled = true;

                this.FocusControl("ClassTypeCodeText1", sender);
            }
            else
            {
                // Unchecking clears codes and names before disabling. Because checkPrintData reads
                // these texts unconditionally, an unchecked block sends empty ClassTypeCode1 and
                // ClassCode1.
                this.ClassTypeCodeText1.Text = string.Empty;
                this.ClassTypeNameLable1.Text = string.Empty;
                this.ClassCodeText1.Text = string.Empty;
                this.ClassNameLable1.Text = string.Empty;
                this.ClassTypeCodeText1.Enabled = false;
                this.ClassCodeText1.Enabled = false;

                // Focus then moves to the next block's checkbox, keeping the Yukei, Mukei, Kuri,
                // Sonota order.
                this.FocusControl("AssetClassMukeiCheckBox", sender);
            }
        }

        /// <summary>
        /// 資産分類【無形固定資産】チェックボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void AssetClassMukeiCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same enable, clear and disable pattern as the first block, applied to the second
            // class group and its boxes.
            if (this.AssetClassMukeiCheckBox.Checked)
            {
                this.ClassTypeCodeText2.Enabled = true;
                this.ClassCodeText2.Enabled = true;

                this.FocusControl("ClassTypeCodeText2", sender);
            }
            else
            {
                this.ClassTypeCodeText2.Text = string.Empty;
                this.ClassTypeNameLable2.Text = string.Empty;
                this.ClassCodeText2.Text = string.Empty;
                this.ClassNameLable2.Text = string.Empty;
                this.ClassTypeCodeText2.Enabled = false;
                this.ClassCodeText2.Enabled = false;

                this.FocusControl("AssetClassKuriCheckbox", sender);
            }
        }

        /// <summary>
        /// 資産分類【繰延資産】チェックボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void AssetClassKuriCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern for the third class group. Unchecking moves focus on to the Sonota
            // checkbox.
            if (this.AssetClassKuriCheckbox.Checked)
            {
                this.ClassTypeCodeText3.Enabled = true;
                this.ClassCodeText3.Enabled = true;

                this.FocusControl("ClassTypeCodeText3", sender);
            }
            else
            {
                this.ClassTypeCodeText3.Text = string.Empty;
                this.ClassTypeNameLable3.Text = string.Empty;
                this.ClassCodeText3.Text = string.Empty;
                this.ClassNameLable3.Text = string.Empty;
                this.ClassTypeCodeText3.Enabled = false;
                this.ClassCodeText3.Enabled = false;

                this.FocusControl("AssetClassSonotaCheckbox", sender);
            }
        }

        /// <summary>
        /// 資産分類【その他資産】チェックボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void AssetClassSonotaCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern for the fourth class group, the last of the four blocks.
            if (this.AssetClassSonotaCheckbox.Checked)
            {
                this.ClassTypeCodeText4.Enabled = true;
                this.ClassCodeText4.Enabled = true;

                this.FocusControl("ClassTypeCodeText4", sender);
            }
            else
            {
                this.ClassTypeCodeText4.Text = string.Empty;
                this.ClassTypeNameLable4.Text = string.Empty;
                this.ClassCodeText4.Text = string.Empty;
                this.ClassNameLable4.Text = string.Empty;
                this.ClassTypeCodeText4.Enabled = false;
                this.ClassCodeText4.Enabled = false;

                // The last block hands focus to the asset-group box rather than to another
                // checkbox.
                this.FocusControl("AssetGrpCodeText", sender);
            }
        }

        /// <summary>
        /// 分類種類コードテキストボックスの1番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassTypeCodeText1_TextChanged(object sender, System.EventArgs e)
        {
            // Any change of class type invalidates the class code under it. The code and its name
            // are therefore cleared first, even when the new type later turns out to be unknown.
            this.ClassCodeText1.Text = string.Empty;
            this.ClassNameLable1.Text = string.Empty;

            // An empty type still moves focus to ClassCodeText1. Entering a class code there
            // without a type triggers the alert in ClassCodeText1_TextChanged.
            if (this.ClassTypeCodeText1.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.ClassTypeNameLable1.Text = string.Empty;
                this.FocusControl("ClassCodeText1", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                // The literal group "1" ties this lookup to the first asset class. The class-code
                // lookup for the same block passes the same "1". syokyakuKbn and tangibleFlg are
                // returned but not used here.
                bool existsClassType1 = ClassType.IsExists(this.CommonData, "1",
                    this.ClassTypeCodeText1.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                // The label is set in both branches. A failed lookup keeps focus on the type box.
                if (existsClassType1 == true)
                {
                    this.ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("ClassCodeText1", sender);
                }
                else
                {
                    this.ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("ClassTypeCodeText1", sender);
                }
            }
        }

        /// <summary>
        /// 分類コードテキストボックスの1番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassCodeText1_TextChanged(object sender, System.EventArgs e)
        {
            // The type is checked first, because a class code cannot be validated without it. An
            // alert built from message S10005 and the group's caption is shown, and the code just
            // typed is discarded.
            if (this.ClassTypeCodeText1.Text.Trim().Length == 0)
            {
                // 分類種類有形にメッセージを表示
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.S10005("分類種類（有形固定資産）"), MessageLevel.Alert));
                this.ClassCodeText1.Text = string.Empty;
                this.FocusControl("ClassTypeCodeText1", sender);
            }
            else if (this.ClassCodeText1.Text.Trim().Length == 0)
            {
                // 分類コードは入力されていない場合

                this.ClassNameLable1.Text = string.Empty;
                // A blank class code is allowed; its name is cleared and focus moves to the next
                // block's checkbox.
                this.FocusControl("AssetClassMukeiCheckBox", sender);
            }
            else
            {
                // 分類コードは入力されている場合

                string className = string.Empty;
                string tangibleFlg = string.Empty;
                // A class is validated by the pair of type code and class code within group "1".
                // tangibleFlg comes back but is not used here.
                bool existsClass1 = Class.IsExists(this.CommonData, "1",
                    this.ClassTypeCodeText1.Text.Trim(), this.ClassCodeText1.Text.Trim(),
                    ref className, ref tangibleFlg);

                // A found code advances to the next checkbox. An unknown code keeps focus here,
                // with the label showing the name output of the lookup.
                if (existsClass1 == true)
                {
                    this.ClassNameLable1.Text = className;

                    this.FocusControl("AssetClassMukeiCheckBox", sender);
                }
                else
                {
                    this.ClassNameLable1.Text = className;

                    this.FocusControl("ClassCodeText1", sender);
                }
            }
        }

        /// <summary>
        /// 分類種類コードテキストボックスの2番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassTypeCodeText2_TextChanged(object sender, System.EventArgs e)
        {
            // Second block, group "2". The dependent class code is cleared first, as in block 1.
            this.ClassCodeText2.Text = string.Empty;
            this.ClassNameLable2.Text = string.Empty;

            if (this.ClassTypeCodeText2.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.ClassTypeNameLable2.Text = string.Empty;
                this.FocusControl("ClassCodeText2", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                // Looked up with group "2", which must match the group that
                // ClassCodeText2_TextChanged passes to Class.IsExists.
                bool existsClassType2 = ClassType.IsExists(this.CommonData, "2",
                    this.ClassTypeCodeText2.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType2 == true)
                {
                    this.ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("ClassCodeText2", sender);
                }
                else
                {
                    this.ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("ClassTypeCodeText2", sender);
                }
            }
        }

        /// <summary>
        /// 分類コードテキストボックスの2番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassCodeText2_TextChanged(object sender, System.EventArgs e)
        {
            // Second block's guard: no type means no class-code lookup. The alert caption names
            // the intangible group.
            if (this.ClassTypeCodeText2.Text.Trim().Length == 0)
            {
                // 分類種類無形にメッセージを表示
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.S10005("分類種類（無形固定資産）"), MessageLevel.Alert));
                this.ClassCodeText2.Text = string.Empty;
                this.FocusControl("ClassTypeCodeText2", sender);
            }
            else if (this.ClassCodeText2.Text.Trim().Length == 0)
            {
                // 分類コードは入力されていない場合

                this.ClassNameLable2.Text = string.Empty;
                this.FocusControl("AssetClassKuriCheckbox", sender);
            }
            else
            {
                // 分類コードは入力されている場合

                string className = string.Empty;
                string tangibleFlg = string.Empty;
                // Pair lookup in group "2". Success moves focus on to the deferred-asset checkbox.
                bool existsClass2 = Class.IsExists(this.CommonData, "2",
                    this.ClassTypeCodeText2.Text.Trim(), this.ClassCodeText2.Text.Trim(),
                    ref className, ref tangibleFlg);

                if (existsClass2 == true)
                {
                    this.ClassNameLable2.Text = className;

                    this.FocusControl("AssetClassKuriCheckbox", sender);
                }
                else
                {
                    this.ClassNameLable2.Text = className;

                    this.FocusControl("ClassCodeText2", sender);
                }
            }
        }

        /// <summary>
        /// 分類種類コードテキストボックスの3番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassTypeCodeText3_TextChanged(object sender, System.EventArgs e)
        {
            // Third block, group "3". Clearing the class code first keeps a code that belonged to
            // the previous type from surviving.
            this.ClassCodeText3.Text = string.Empty;
            this.ClassNameLable3.Text = string.Empty;

            if (this.ClassTypeCodeText3.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.ClassTypeNameLable3.Text = string.Empty;
                this.FocusControl("ClassCodeText3", sender);
            }
            else
            {
                // 入力がある場合
                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                // Group "3" lookup. Focus moves to ClassCodeText3 on success and stays on the type
                // box on failure.
                bool existsClassType3 = ClassType.IsExists(this.CommonData, "3",
                    this.ClassTypeCodeText3.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType3 == true)
                {
                    this.ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("ClassCodeText3", sender);
                }
                else
                {
                    this.ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("ClassTypeCodeText3", sender);
                }
            }
        }

        /// <summary>
        /// 分類コードテキストボックスの3番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassCodeText3_TextChanged(object sender, System.EventArgs e)
        {
            // Third block's guard, with the deferred-asset caption in the alert.
            if (this.ClassTypeCodeText3.Text.Trim().Length == 0)
            {
                // 分類種類繰延資産にメッセージを表示
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.S10005("分類種類（繰延資産）"), MessageLevel.Alert));
                this.ClassCodeText3.Text = string.Empty;
                this.FocusControl("ClassTypeCodeText3", sender);
            }
            else if (this.ClassCodeText3.Text.Trim().Length == 0)
            {
                // 分類コードは入力されていない場合

                this.ClassNameLable3.Text = string.Empty;
                this.FocusControl("AssetClassSonotaCheckbox", sender);
            }
            else
            {
                // 分類コードは入力されている場合

                string className = string.Empty;
                string tangibleFlg = string.Empty;
                // Pair lookup in group "3". Success moves focus to the Sonota checkbox.
                bool existsClass3 = Class.IsExists(this.CommonData, "3",
                    this.ClassTypeCodeText3.Text.Trim(), this.ClassCodeText3.Text.Trim(),
                    ref className, ref tangibleFlg);

                if (existsClass3 == true)
                {
                    this.ClassNameLable3.Text = className;

                    this.FocusControl("AssetClassSonotaCheckbox", sender);
                }
                else
                {
                    this.ClassNameLable3.Text = className;

                    this.FocusControl("ClassCodeText3", sender);
                }
            }
        }

        /// <summary>
        /// 分類種類コードテキストボックスの4番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassTypeCodeText4_TextChanged(object sender, System.EventArgs e)
        {
            // Fourth block, group "4", with the same clearing of the dependent code.
            this.ClassCodeText4.Text = string.Empty;
            this.ClassNameLable4.Text = string.Empty;

            if (this.ClassTypeCodeText4.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.ClassTypeNameLable4.Text = string.Empty;
                this.FocusControl("ClassCodeText4", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                // Group "4" lookup for the fourth block's type code.
                bool existsClassType4 = ClassType.IsExists(this.CommonData, "4",
                    this.ClassTypeCodeText4.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType4 == true)
                {
                    this.ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("ClassCodeText4", sender);
                }
                else
                {
                    this.ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("ClassTypeCodeText4", sender);
                }
            }
        }

        /// <summary>
        /// 分類コードテキストボックスの4番目のTextChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ClassCodeText4_TextChanged(object sender, System.EventArgs e)
        {
            // Fourth block's guard, with the other-assets caption in the alert.
            if (this.ClassTypeCodeText4.Text.Trim().Length == 0)
            {
                // 分類種類その他資産にメッセージを表示
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.S10005("分類種類（その他資産）"), MessageLevel.Alert));
                this.ClassCodeText4.Text = string.Empty;
                this.FocusControl("ClassTypeCodeText4", sender);
            }
            else if (this.ClassCodeText4.Text.Trim().Length == 0)
            {
                // 分類コードは入力されていない場合

                this.ClassNameLable4.Text = string.Empty;
                // A blank or valid fourth class code leaves the asset-class area for the
                // asset-group box.
                this.FocusControl("AssetGrpCodeText", sender);
            }
            else
            {
                // 分類コードは入力されている場合

                string className = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClass4 = Class.IsExists(this.CommonData, "4",
                    this.ClassTypeCodeText4.Text.Trim(), this.ClassCodeText4.Text.Trim(),
                    ref className, ref tangibleFlg);

                if (existsClass4 == true)
                {
                    this.ClassNameLable4.Text = className;

                    this.FocusControl("AssetGrpCodeText", sender);
                }
                else
                {
                    this.ClassNameLable4.Text = className;

                    this.FocusControl("ClassCodeText4", sender);
                }
            }
        }

        /// <summary>
        /// 資産グループコードテキストボックスの変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void AssetGrpCodeText_TextChanged(object sender, System.EventArgs e)
        {
            // 資産グループコードは入力されていない場合
            if (this.AssetGrpCodeText.Text.Trim().Length == 0)
            {
                // A blank asset group skips the lookup. The next control depends on
                // ProjImplementFlg: the project box when projects are used, otherwise the selected
                // object-type radio item.
                this.AssetGrpNameLabel.Text = string.Empty;

                // プロジェクト実施フラグが「使用する」場合
                if (base.ProjImplementFlg == true)
                {
                    this.FocusControl("ProjectCodeText", sender);
                }
                // プロジェクト実施フラグが「使用しない」場合
                else
                {
                    this.FocusControl("AssetObjectTypeRadioButtonList_" + this.AssetObjectTypeRadioButtonList.SelectedIndex, sender);
                }
            }
            // 資産グループコードは入力されている場合
            else
            {
                string assetGroupName = string.Empty;

                // The name is written before the existence check, so an unknown code still shows
                // the lookup's name output.
                bool existsAssetGroup = AssetGroup.IsExists(this.CommonData, this.AssetGrpCodeText.Text.Trim(), ref assetGroupName);

                this.AssetGrpNameLabel.Text = assetGroupName;

                if (existsAssetGroup == true)
                {
                    // プロジェクト実施フラグが「使用する」場合
                    if (base.ProjImplementFlg == true)
                    {
                        this.FocusControl("ProjectCodeText", sender);
                    }
                    // プロジェクト実施フラグが「使用しない」場合
                    else
                    {
                        this.FocusControl("AssetObjectTypeRadioButtonList_" + this.AssetObjectTypeRadioButtonList.SelectedIndex, sender);
                    }
                }
                else
                {
                    // An unknown group keeps focus here, whatever ProjImplementFlg is.
                    this.FocusControl("AssetGrpCodeText", sender);
                }
            }
        }

        /// <summary>
        /// プロジェクトコードテキストボックスの変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ProjectCodeText_TextChanged(object sender, System.EventArgs e)
        {
            // A blank project clears its name and goes to the selected object-type radio item.
            if (this.ProjectCodeText.Text.Trim().Length == 0)
            {
                this.ProjectNameLabel.Text = string.Empty;
                this.FocusControl("AssetObjectTypeRadioButtonList_" + this.AssetObjectTypeRadioButtonList.SelectedIndex, sender);
            }
            else
            {
                string projName = string.Empty;

                // The whole entry, which may hold a code plus an SR number, is passed together
                // with ProjectCodeLength. Splitting into parts happens separately, in
                // divideCombinationCode, when printing.
                bool existsProject = Proj.IsExists(this.CommonData, this.ProjectCodeText.Text.Trim(),
                    this.ProjectCodeLength, ref projName, string.Empty);
                this.ProjectNameLabel.Text = projName;

                if (existsProject == true)
                {
                    this.FocusControl("AssetObjectTypeRadioButtonList_" + this.AssetObjectTypeRadioButtonList.SelectedIndex, sender);
                }
                else
                {
                    // An unknown project keeps focus in the project box; a found one moves on to
                    // the object-type radio list.
                    this.FocusControl("ProjectCodeText", sender);
                }
            }

        }

        /// <summary>
        /// プロジェクトコードとプロジェクトSRNoに分割するメソッド
        /// </summary>
        /// <param name="combinationCode">
        /// プロジェクトコード+プロジェクトＳＲＮｏ,プロジェクトコード-プロジェクトＳＲＮｏ,プロジェクトコード のいずれかの文字列</param>
        /// <param name="code">
        /// 分割した文字列（プロジェクトコード）を返す
        /// </param>
        /// <param name="srNo">
        /// 分割した文字列（プロジェクトＳＲＮｏ）を返す
        /// </param>
        private void divideCombinationCode(string combinationCode, out string code, out string srNo)
        {
            // Split with a limit of 3 yields at most three parts; "A-B-C-D" becomes "A", "B" and
            // "C-D". Three parts match neither case below, so both outputs stay empty.
            string[] ary = combinationCode.Split(new char[] { '-' }, 3);

            // Outputs start empty, so every early return hands back an empty code and an empty SR
            // number.
            code = string.Empty;
            srNo = string.Empty;

            // ProjectCodeLength comes from the base page as a byte and fixes where a combined
            // entry without a hyphen is cut.
            byte codeLength = this.ProjectCodeLength;

            // プロジェクトコードが空の場合リターン
            if (combinationCode.Length == 0)
                return;

            // Empty input has already returned. Splitting it would give one empty part, which case
            // 1 would reject anyway, since its required length is at least 2.
            switch (ary.Length)
            {
                // No hyphen: the entry must be exactly codeLength + 2 characters, the code
                // followed by a two-character SR number. With a length of 6, "ABC12301" gives code
                // "ABC123" and SR "01"; a 7- or 9-character entry returns empty.
                case 1:
                    if (ary[0].Length != (codeLength + 2))
                        return;
                    code = ary[0].Substring(0, codeLength);
                    srNo = ary[0].Substring(codeLength, 2);
                    break;
                // One hyphen: the code part may be shorter than codeLength but not longer, and the
                // SR part must be exactly two characters. With a length of 6, "ABC-01" gives "ABC"
                // and "01"; "ABC-1" returns empty.
                case 2:
                    if (ary[0].Length > codeLength || ary[1].Length != 2)
                        return;
                    code = ary[0];
                    srNo = ary[1];
                    break;
            }
        }

        /// <summary>
        /// 1番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output1ClassTypeCodeText1_TextChanged(object sender, System.EventArgs e)
        {
            // Output slot 1 of group 1. A blank entry skips the lookup and advances to slot 2 of
            // the same group. Unlike the class-type handlers above, no dependent box is cleared.
            if (this.Output1ClassTypeCodeText1.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output1ClassTypeNameLable1.Text = string.Empty;
                this.FocusControl("Output2ClassTypeCodeText1", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                // Validated against group "1", the same group as ClassTypeCodeText1. The name is
                // shown in both outcomes; only the focus target differs.
                bool existsClassType1 = ClassType.IsExists(this.CommonData, "1",
                    this.Output1ClassTypeCodeText1.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType1 == true)
                {
                    this.Output1ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText1", sender);
                }
                else
                {
                    this.Output1ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText1", sender);
                }
            }
        }

        /// <summary>
        /// 1番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output2ClassTypeCodeText1_TextChanged(object sender, System.EventArgs e)
        {
            // Slot 2 of group 1. Blank or valid input advances to slot 3.
            if (this.Output2ClassTypeCodeText1.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output2ClassTypeNameLable1.Text = string.Empty;
                this.FocusControl("Output3ClassTypeCodeText1", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType1 = ClassType.IsExists(this.CommonData, "1",
                    this.Output2ClassTypeCodeText1.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType1 == true)
                {
                    this.Output2ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText1", sender);
                }
                else
                {
                    this.Output2ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText1", sender);
                }
            }
        }

        /// <summary>
        /// 1番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output3ClassTypeCodeText1_TextChanged(object sender, System.EventArgs e)
        {
            // Slot 3 of group 1 ends the group, so focus crosses to slot 1 of group 2.
            if (this.Output3ClassTypeCodeText1.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output3ClassTypeNameLable1.Text = string.Empty;
                this.FocusControl("Output1ClassTypeCodeText2", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType1 = ClassType.IsExists(this.CommonData, "1",
                    this.Output3ClassTypeCodeText1.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType1 == true)
                {
                    this.Output3ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText2", sender);
                }
                else
                {
                    this.Output3ClassTypeNameLable1.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText1", sender);
                }
            }
        }

        /// <summary>
        /// 2番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output1ClassTypeCodeText2_TextChanged(object sender, System.EventArgs e)
        {
            // Group 2, slot 1. Lookups in this row of the grid use group "2".
            if (this.Output1ClassTypeCodeText2.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output1ClassTypeNameLable2.Text = string.Empty;
                this.FocusControl("Output2ClassTypeCodeText2", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType2 = ClassType.IsExists(this.CommonData, "2",
                    this.Output1ClassTypeCodeText2.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType2 == true)
                {
                    this.Output1ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText2", sender);
                }
                else
                {
                    this.Output1ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText2", sender);
                }
            }
        }

        /// <summary>
        /// 2番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output2ClassTypeCodeText2_TextChanged(object sender, System.EventArgs e)
        {
            // Group 2, slot 2, advancing to slot 3.
            if (this.Output2ClassTypeCodeText2.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output2ClassTypeNameLable2.Text = string.Empty;
                this.FocusControl("Output3ClassTypeCodeText2", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType2 = ClassType.IsExists(this.CommonData, "2",
                    this.Output2ClassTypeCodeText2.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType2 == true)
                {
                    this.Output2ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText2", sender);
                }
                else
                {
                    this.Output2ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText2", sender);
                }
            }
        }

        /// <summary>
        /// 2番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output3ClassTypeCodeText2_TextChanged(object sender, System.EventArgs e)
        {
            // Last slot of group 2; focus crosses to group 3.
            if (this.Output3ClassTypeCodeText2.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output3ClassTypeNameLable2.Text = string.Empty;
                this.FocusControl("Output1ClassTypeCodeText3", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType2 = ClassType.IsExists(this.CommonData, "2",
                    this.Output3ClassTypeCodeText2.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType2 == true)
                {
                    this.Output3ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText3", sender);
                }
                else
                {
                    this.Output3ClassTypeNameLable2.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText2", sender);
                }
            }
        }

        /// <summary>
        /// 3番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output1ClassTypeCodeText3_TextChanged(object sender, System.EventArgs e)
        {
            // Group 3, slot 1. Lookups here use group "3".
            if (this.Output1ClassTypeCodeText3.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output1ClassTypeNameLable3.Text = string.Empty;
                this.FocusControl("Output2ClassTypeCodeText3", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType3 = ClassType.IsExists(this.CommonData, "3",
                    this.Output1ClassTypeCodeText3.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType3 == true)
                {
                    this.Output1ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText3", sender);
                }
                else
                {
                    this.Output1ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText3", sender);
                }
            }
        }

        /// <summary>
        /// 3番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output2ClassTypeCodeText3_TextChanged(object sender, System.EventArgs e)
        {
            // Group 3, slot 2, advancing to slot 3.
            if (this.Output2ClassTypeCodeText3.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output2ClassTypeNameLable3.Text = string.Empty;
                this.FocusControl("Output3ClassTypeCodeText3", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType3 = ClassType.IsExists(this.CommonData, "3",
                    this.Output2ClassTypeCodeText3.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType3 == true)
                {
                    this.Output2ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText3", sender);
                }
                else
                {
                    this.Output2ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText3", sender);
                }
            }
        }

        /// <summary>
        /// 3番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output3ClassTypeCodeText3_TextChanged(object sender, System.EventArgs e)
        {
            // Last slot of group 3; focus crosses to group 4.
            if (this.Output3ClassTypeCodeText3.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output3ClassTypeNameLable3.Text = string.Empty;
                this.FocusControl("Output1ClassTypeCodeText4", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType3 = ClassType.IsExists(this.CommonData, "3",
                    this.Output3ClassTypeCodeText3.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType3 == true)
                {
                    this.Output3ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText4", sender);
                }
                else
                {
                    this.Output3ClassTypeNameLable3.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText3", sender);
                }
            }
        }

        /// <summary>
        /// 4番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output1ClassTypeCodeText4_TextChanged(object sender, System.EventArgs e)
        {
            // Group 4, slot 1. Lookups here use group "4".
            if (this.Output1ClassTypeCodeText4.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output1ClassTypeNameLable4.Text = string.Empty;
                this.FocusControl("Output2ClassTypeCodeText4", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType4 = ClassType.IsExists(this.CommonData, "4",
                    this.Output1ClassTypeCodeText4.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType4 == true)
                {
                    this.Output1ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText4", sender);
                }
                else
                {
                    this.Output1ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("Output1ClassTypeCodeText4", sender);
                }
            }
        }

        /// <summary>
        /// 4番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output2ClassTypeCodeText4_TextChanged(object sender, System.EventArgs e)
        {
            // Group 4, slot 2, advancing to the final slot.
            if (this.Output2ClassTypeCodeText4.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output2ClassTypeNameLable4.Text = string.Empty;
                this.FocusControl("Output3ClassTypeCodeText4", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType4 = ClassType.IsExists(this.CommonData, "4",
                    this.Output2ClassTypeCodeText4.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType4 == true)
                {
                    this.Output2ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("Output3ClassTypeCodeText4", sender);
                }
                else
                {
                    this.Output2ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("Output2ClassTypeCodeText4", sender);
                }
            }
        }

        /// <summary>
        /// 4番目 取得資産種類コードテキストボックスの変更イベントハンドラ
        /// </summary>
        /// <param name="sender">
        /// イベントソース
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void Output3ClassTypeCodeText4_TextChanged(object sender, System.EventArgs e)
        {
            // Final box of the entry chain. Blank or valid input sends focus to PreviewButton.
            if (this.Output3ClassTypeCodeText4.Text.Trim().Length == 0)
            {
                // 入力がない場合

                this.Output3ClassTypeNameLable4.Text = string.Empty;
                this.FocusControl("PreviewButton", sender);
            }
            else
            {
                // 入力がある場合

                string classTypeName = string.Empty;
                string syokyakuKbn = string.Empty;
                string tangibleFlg = string.Empty;
                bool existsClassType4 = ClassType.IsExists(this.CommonData, "4",
                    this.Output3ClassTypeCodeText4.Text.Trim(), ref classTypeName, ref syokyakuKbn,
                    ref tangibleFlg);

                if (existsClassType4 == true)
                {
                    this.Output3ClassTypeNameLable4.Text = classTypeName;

                    this.FocusControl("PreviewButton", sender);
                }
                else
                {
                    this.Output3ClassTypeNameLable4.Text = classTypeName;

                    // An unknown code keeps focus here instead of reaching the buttons.
                    this.FocusControl("Output3ClassTypeCodeText4", sender);
                }
            }
        }

        /// <summary>
        /// メッセージラベルにメッセージを設定する
        /// </summary>
        /// <param name="errorMessage">
        /// メッセージ
        /// </param>
        private void setMessageLabel(string errorMessage)
        {
            // The only writer of MessageLabel after Page_Load has cleared it. Callers pass either
            // the result of HtmlMessage or searchCondition.ErrorMessage as it stands.
            this.MessageLabel.Text = errorMessage;
        }

        /// <summary>
        /// 出力するデータがあるかチェックします。
        /// </summary>
        /// <param name="clickButton"></param>
        /// <returns>true：１件以上、false：０件</returns>
        private bool checkPrintData(string clickButton)
        {
            // Copies every search input into the searchCondition field, trimmed, before any
            // validation. PrintButton_Click and PreviewButton_Click read these values back after
            // this method returns true, so it must run first in each click.
            searchCondition.InstLocCodeFrom = this.InstLocCodeFromText.Text.Trim();
            searchCondition.InstLocCodeTo = this.InstLocCodeToText.Text.Trim();
            // Radio lists contribute SelectedValue, which is an empty string when nothing is
            // selected.
            searchCondition.DeptType = this.DeptTypeRadioButtonList.SelectedValue;
            searchCondition.DeptGroupCode = this.DeptGroupCodeNumber.Text.Trim();
            searchCondition.DeptCode = this.DeptCodeText.Text.Trim();
            searchCondition.DispGroup = this.DispGroupNumber.Text.Trim();
            searchCondition.AssetTypeCode = this.AssetTypeCodeText.Text.Trim();
            // The four checkbox states go in as bools. The click handlers later send them as their
            // ToString form, True or False.
            searchCondition.AssetClassYukei = this.AssetClassYukeiCheckBox.Checked;
            searchCondition.AssetClassMukei = this.AssetClassMukeiCheckBox.Checked;
            searchCondition.AssetClassKuri = this.AssetClassKuriCheckbox.Checked;
            searchCondition.AssetClassSonota = this.AssetClassSonotaCheckbox.Checked;
            searchCondition.ClassTypeCode1 = this.ClassTypeCodeText1.Text.Trim();
            searchCondition.ClassTypeCode2 = this.ClassTypeCodeText2.Text.Trim();
            searchCondition.ClassTypeCode3 = this.ClassTypeCodeText3.Text.Trim();
            searchCondition.ClassTypeCode4 = this.ClassTypeCodeText4.Text.Trim();
            searchCondition.ClassCode1 = this.ClassCodeText1.Text.Trim();
            searchCondition.ClassCode2 = this.ClassCodeText2.Text.Trim();
            searchCondition.ClassCode3 = this.ClassCodeText3.Text.Trim();
            searchCondition.ClassCode4 = this.ClassCodeText4.Text.Trim();
            searchCondition.AssetGrpCode = this.AssetGrpCodeText.Text.Trim();
            // Project keeps the whole entry, while ProjectCode and ProjectNo below receive its
            // split parts. Only the split parts reach the report URL.
            searchCondition.Project = this.ProjectCodeText.Text.Trim();

            string projCode;
            string projNo;

            // プロジェクトコードとプロジェクトSRNoに分割する
            this.divideCombinationCode(this.ProjectCodeText.Text.Trim(), out projCode, out projNo);

            // Entries that divideCombinationCode cannot split, such as a three-part entry, arrive
            // here as two empty strings.
            searchCondition.ProjectCode = projCode;
            searchCondition.ProjectNo = projNo;
            searchCondition.AssetObjectType = this.AssetObjectTypeRadioButtonList.SelectedValue;

            // プロジェクトコードの入力チェック
            if (this.ProjectCodeText.Text.Length != 0)
            {
                // プロジェクトが入力されている場合
                searchCondition.SetProjCode(this.ProjectCodeText.Text.Trim(), this.ProjectCodeLength);

                // A project error returns before the output class-type codes are copied and before
                // Validate runs, so only this message is shown. Focus returns to the button that
                // was pressed.
                if (searchCondition.HasErrors == true)
                {
                    // プロジェクトコードエラー
                    this.setMessageLabel(searchCondition.ErrorMessage);
                    // フォーカスを押されたボタンに設定する。
                    this.FocusControl(clickButton);
                    return false;
                }
            }

            // The output codes are copied only after the project check has passed.
            searchCondition.Output1ClassTypeCode1 = this.Output1ClassTypeCodeText1.Text.Trim();
            searchCondition.Output2ClassTypeCode1 = this.Output2ClassTypeCodeText1.Text.Trim();
            searchCondition.Output3ClassTypeCode1 = this.Output3ClassTypeCodeText1.Text.Trim();
            searchCondition.Output1ClassTypeCode2 = this.Output1ClassTypeCodeText2.Text.Trim();
            searchCondition.Output2ClassTypeCode2 = this.Output2ClassTypeCodeText2.Text.Trim();
            searchCondition.Output3ClassTypeCode2 = this.Output3ClassTypeCodeText2.Text.Trim();
            searchCondition.Output1ClassTypeCode3 = this.Output1ClassTypeCodeText3.Text.Trim();
            searchCondition.Output2ClassTypeCode3 = this.Output2ClassTypeCodeText3.Text.Trim();
            searchCondition.Output3ClassTypeCode3 = this.Output3ClassTypeCodeText3.Text.Trim();
            searchCondition.Output1ClassTypeCode4 = this.Output1ClassTypeCodeText4.Text.Trim();
            searchCondition.Output2ClassTypeCode4 = this.Output2ClassTypeCodeText4.Text.Trim();
            searchCondition.Output3ClassTypeCode4 = this.Output3ClassTypeCodeText4.Text.Trim();

            // Validate receives CommonData and ProjectCodeLength and reports through HasErrors and
            // ErrorMessage, the same pair read after SetProjCode.
            searchCondition.Validate(this.CommonData, this.ProjectCodeLength);
            if (searchCondition.HasErrors == true)
            {
                // 入力エラー
                this.setMessageLabel(searchCondition.ErrorMessage);
                // フォーカスを押されたボタンに設定する。
                this.FocusControl(clickButton);
                return false;
            }

            // The count runs only after validation has passed. Zero rows stop the click with
            // message R00002, and no print or preview script is registered.
            int count = BL_FI_FA_13_S01.Select(this.CommonData, searchCondition);

            if (count == 0)
            {
                // 出力対象データなし
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.R00002));
                // フォーカスを押されたボタンに設定する。
                this.FocusControl(clickButton);
                return false;
            }

            // The "R" marker means this postback came from the confirm script's click, so the
            // limit check is skipped once and the marker cleared. The row count above is still
            // recomputed, so an empty result still stops the click.
            if (postCountHidden.Value.Equals("R"))
            {
                // 再度印刷ボタンをクリックした場合は、
                // データ件数の判定を行わない。
                postCountHidden.Value = string.Empty;
                return true;
            }

            // 印刷可能件数を取得
            int printableCount = Norrivio.Allegro.CM.MS.Report.GetPrintableCount
                (this.CommonData, "FI_FA_13_R01", Norrivio.Allegro.Report.ScreenType.Search);
            // Above the limit from GetPrintableCount, the click is not completed on the server: a
            // confirm dialog is registered, the marker set, and false returned. With a limit of
            // 10000 and 12345 rows, the user is asked first.
            if (count > printableCount)
            {
                // The key showWarning stops a second registration in the same request from adding
                // a duplicate dialog.
                if (!Page.ClientScript.IsStartupScriptRegistered("showWarning"))
                {
                    // The doubled backslash puts the two characters \n into the JavaScript string
                    // literal, which the browser turns into a line break in the dialog.
                    string warningMessage = "出力対象データが***件あります。\\n出力を実行しますか？";

                    // 確認ダイアログの作成
                    StringBuilder script = new StringBuilder();

                    script.Append("<script type=\"text/javascript\">\n");
                    script.Append("<!--\n");
                    script.Append("\tif (confirm(\"");
                    // The *** placeholder is replaced by the count with digit grouping. Under a
                    // culture that groups with commas, 12345 becomes 12,345.
                    script.Append(warningMessage.Replace(
                        "***", count.ToString("###,##0")));
                    script.Append("\"))\n");
                    script.Append("\t{\n");
                    // On OK, the script clicks the element found by the ID of the button that was
                    // pressed, posting back while postCountHidden still holds "R".
                    script.Append("\t\tdocument.getElementById(\"");
                    script.Append(clickButton);
                    script.Append("\").click();\n");
                    script.Append("\t}\n" + "\t" + "else" + "\n" + "\t" + "{" + "\n");
                    // On Cancel, the marker is cleared, so the next manual click starts again with
                    // the limit check.
                    script.Append("\t\tdocument.getElementById(\"postCountHidden\").value=\"\";\n");
                    script.Append("}\n");
                    script.Append("-->\n");
                    script.Append("</script>");

                    // JavaScriptをブラウザに登録
                    Page.ClientScript.RegisterStartupScript(this.GetType(),
                                                        "showWarning", script.ToString());
                }
                // Set on the server, so the hidden field renders with "R" in this response and is
                // posted back by the confirm script's click.
                postCountHidden.Value = "R";

                // クライアントでの確認ダイアログに判定を委ねるために処理を中断
                return false;
            }

            // Reached only with at least one row, and with either the count within the limit or
            // the retry marker present.
            return true;
        }

        /// <summary>
        /// PrintButtonボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            //■■■　押されたボタンのIDを取得しておく
            //■■■　（後に印刷可能件数を超えていることを検出し、確認ボタンを押して
            //■■■　　再度印刷処理に進む場合は、このIDを再度使用するため）
            string clickButton = PrintButton.ID;

            // ふたつの要因で、印刷処理を行わない。
            // １．出力対象データが存在しない。
            // ２．印刷可能件数を超過しており、ユーザーが「キャンセル」を選択した。
            if (this.checkPrintData(clickButton))
            {

                // The startup-script key executePrint is shared with PreviewButton_Click. The
                // check stops a second registration under that key within the same request.
                if (!Page.ClientScript.IsStartupScriptRegistered("executePrint"))
                {
                    // 印刷を実行するスクリプトの作成
                    StringBuilder script = new StringBuilder();

                    // Registers a VBScript sub, arv_ControlLoaded, that sets DataPath on Form1.arv
                    // to the report page with PrintTerm=ReportPrint and the search values, then
                    // sets the wait cursor and printingFlg.
                    script.Append("<script type=\"text/vbscript\">\n");
                    script.Append("<!--\n");
                    script.Append("sub arv_ControlLoaded()\n");
                    script.Append("\tForm1.arv.DataPath = \"FI_FA_13_R01.aspx?");
                    script.Append("PrintTerm");
                    script.Append("=");
                    script.Append("ReportPrint");
                    // Each value goes through Server.UrlEncode, so an & typed in a code is sent as
                    // %26 rather than starting a new parameter.
                    script.Append("&InstLocCodeFrom="); script.Append(Server.UrlEncode(this.searchCondition.InstLocCodeFrom));
                    script.Append("&InstLocCodeTo="); script.Append(Server.UrlEncode(this.searchCondition.InstLocCodeTo));
                    script.Append("&DeptType="); script.Append(Server.UrlEncode(this.searchCondition.DeptType));
                    // Parameter names differ from the searchCondition members in places:
                    // DeptGroupCode is sent as DeptLevel, DispGroup as DispDeptLevel, AssetGrpCode
                    // as AssetGroupNo, and ProjectCode and ProjectNo as ProjCode and ProjSrNo.
                    script.Append("&DeptLevel="); script.Append(Server.UrlEncode(this.searchCondition.DeptGroupCode));
                    script.Append("&DeptCode="); script.Append(Server.UrlEncode(this.searchCondition.DeptCode));
                    script.Append("&DispDeptLevel="); script.Append(Server.UrlEncode(this.searchCondition.DispGroup));
                    script.Append("&AssetTypeCode="); script.Append(Server.UrlEncode(this.searchCondition.AssetTypeCode));
                    // The four asset-class flags are sent as True or False, from bool.ToString.
                    script.Append("&AssetClassTangible="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassYukei.ToString()));
                    script.Append("&AssetClassIntangible="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassMukei.ToString()));
                    script.Append("&AssetClassDeferred="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassKuri.ToString()));
                    script.Append("&AssetClassOthers="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassSonota.ToString()));
                    // Class fields 1 to 4 map to the suffixes Tangible, Intangible, Deferred and
                    // Others, in the same order as the four checkbox blocks.
                    script.Append("&ClassTypeCodeTangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode1));
                    script.Append("&ClassTypeCodeIntangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode2));
                    script.Append("&ClassTypeCodeDeferred="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode3));
                    script.Append("&ClassTypeCodeOthers="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode4));
                    script.Append("&ClassCodeTangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode1));
                    script.Append("&ClassCodeIntangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode2));
                    script.Append("&ClassCodeDeferred="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode3));
                    script.Append("&ClassCodeOthers="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode4));
                    script.Append("&AssetGroupNo="); script.Append(Server.UrlEncode(this.searchCondition.AssetGrpCode));
                    // Only the split project parts are sent. searchCondition.Project, the unsplit
                    // entry, is not part of the URL.
                    script.Append("&ProjCode="); script.Append(Server.UrlEncode(this.searchCondition.ProjectCode));
                    script.Append("&ProjSrNo="); script.Append(Server.UrlEncode(this.searchCondition.ProjectNo));
                    script.Append("&AssetObjectType="); script.Append(Server.UrlEncode(this.searchCondition.AssetObjectType));
                    // The twelve output class-type codes are sent under their own member names,
                    // slot before group, in the same order for printing and preview.
                    script.Append("&Output1ClassTypeCode1="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode1));
                    script.Append("&Output2ClassTypeCode1="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode1));
                    script.Append("&Output3ClassTypeCode1="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode1));
                    script.Append("&Output1ClassTypeCode2="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode2));
                    script.Append("&Output2ClassTypeCode2="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode2));
                    script.Append("&Output3ClassTypeCode2="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode2));
                    script.Append("&Output1ClassTypeCode3="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode3));
                    script.Append("&Output2ClassTypeCode3="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode3));
                    script.Append("&Output3ClassTypeCode3="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode3));
                    script.Append("&Output1ClassTypeCode4="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode4));
                    script.Append("&Output2ClassTypeCode4="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode4));
                    script.Append("&Output3ClassTypeCode4="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode4));
                    // Closes the quoted DataPath string of the VBScript assignment.
                    script.Append("\"\n");
                    script.Append("\tdocument.body.style.cursor=\"wait\"\n");
                    script.Append("\tprintingFlg=true\n"); // クライアント共通処理変数
                    script.Append("end sub\n");
                    script.Append("-->\n");
                    script.Append("</script>");

                    // スクリプトをブラウザに登録
                    Page.ClientScript.RegisterStartupScript(this.GetType(),
                                                        "executePrint", script.ToString());
                }
                // メッセージラベルに「印刷中…」を設定する
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.R00001));
            }
        }

        /// <summary>
        /// PreviewButtonボタンのClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            //■■■　押されたボタンのIDを取得しておく
            //■■■　（後に印刷可能件数を超えていることを検出し、確認ボタンを押して
            //■■■　　再度印刷処理に進む場合は、このIDを再度使用するため）
            string clickButton = PreviewButton.ID;

            // ふたつの要因で、印刷処理を行わない。
            // １．出力対象データが存在しない。
            // ２．印刷可能件数を超過しており、ユーザーが「キャンセル」を選択した。
            if (this.checkPrintData(clickButton))
            {
                // Uses the same executePrint key as printing. Unlike PrintButton_Click, it sets no
                // message after registering.
                if (!Page.ClientScript.IsStartupScriptRegistered("executePrint"))
                {
                    // 印刷を実行するスクリプトの作成
                    StringBuilder script = new StringBuilder();

                    // モーダルダイアログの表示を行うスクリプトを作成する
                    script.Append("<script type=\"text/javascript\">\n");
                    script.Append("<!--\n");
                    // Opens FI_FA_13_R01 through the client function CM_openModalDialog, with
                    // PrevTerm=ReportPrint in place of PrintTerm. The rest of the query string is
                    // built parameter by parameter exactly as for printing.
                    script.Append("\tCM_openModalDialog(\"FI_FA_13_R01\",\"");
                    script.Append("PrevTerm");
                    script.Append("=");
                    script.Append("ReportPrint");
                    // Each value is URL-encoded, with the same parameter names as the print
                    // script, so both routes hand the report identical search values.
                    script.Append("&InstLocCodeFrom="); script.Append(Server.UrlEncode(this.searchCondition.InstLocCodeFrom));
                    script.Append("&InstLocCodeTo="); script.Append(Server.UrlEncode(this.searchCondition.InstLocCodeTo));
                    script.Append("&DeptType="); script.Append(Server.UrlEncode(this.searchCondition.DeptType));
                    script.Append("&DeptLevel="); script.Append(Server.UrlEncode(this.searchCondition.DeptGroupCode));
                    script.Append("&DeptCode="); script.Append(Server.UrlEncode(this.searchCondition.DeptCode));
                    script.Append("&DispDeptLevel="); script.Append(Server.UrlEncode(this.searchCondition.DispGroup));
                    script.Append("&AssetTypeCode="); script.Append(Server.UrlEncode(this.searchCondition.AssetTypeCode));
                    script.Append("&AssetClassTangible="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassYukei.ToString()));
                    script.Append("&AssetClassIntangible="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassMukei.ToString()));
                    script.Append("&AssetClassDeferred="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassKuri.ToString()));
                    script.Append("&AssetClassOthers="); script.Append(Server.UrlEncode(this.searchCondition.AssetClassSonota.ToString()));
                    script.Append("&ClassTypeCodeTangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode1));
                    script.Append("&ClassTypeCodeIntangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode2));
                    script.Append("&ClassTypeCodeDeferred="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode3));
                    script.Append("&ClassTypeCodeOthers="); script.Append(Server.UrlEncode(this.searchCondition.ClassTypeCode4));
                    script.Append("&ClassCodeTangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode1));
                    script.Append("&ClassCodeIntangible="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode2));
                    script.Append("&ClassCodeDeferred="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode3));
                    script.Append("&ClassCodeOthers="); script.Append(Server.UrlEncode(this.searchCondition.ClassCode4));
                    script.Append("&AssetGroupNo="); script.Append(Server.UrlEncode(this.searchCondition.AssetGrpCode));
                    script.Append("&ProjCode="); script.Append(Server.UrlEncode(this.searchCondition.ProjectCode));
                    script.Append("&ProjSrNo="); script.Append(Server.UrlEncode(this.searchCondition.ProjectNo));
                    script.Append("&AssetObjectType="); script.Append(Server.UrlEncode(this.searchCondition.AssetObjectType));
                    script.Append("&Output1ClassTypeCode1="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode1));
                    script.Append("&Output2ClassTypeCode1="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode1));
                    script.Append("&Output3ClassTypeCode1="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode1));
                    script.Append("&Output1ClassTypeCode2="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode2));
                    script.Append("&Output2ClassTypeCode2="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode2));
                    script.Append("&Output3ClassTypeCode2="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode2));
                    script.Append("&Output1ClassTypeCode3="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode3));
                    script.Append("&Output2ClassTypeCode3="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode3));
                    script.Append("&Output3ClassTypeCode3="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode3));
                    script.Append("&Output1ClassTypeCode4="); script.Append(Server.UrlEncode(this.searchCondition.Output1ClassTypeCode4));
                    script.Append("&Output2ClassTypeCode4="); script.Append(Server.UrlEncode(this.searchCondition.Output2ClassTypeCode4));
                    script.Append("&Output3ClassTypeCode4="); script.Append(Server.UrlEncode(this.searchCondition.Output3ClassTypeCode4));
                    // Closes the query-string argument, then passes null as the third argument and
                    // a feature string sizing the dialog at 1024 by 768 pixels, centered and
                    // resizable.
                    script.Append("\", null, \"dialogWidth:1024px;dialogHeight:768px;center:yes;edge:sunken;help:no;resizable:yes;scroll:no;status:no;\");\n");
                    script.Append("-->\n");
                    script.Append("</script>");

                    // Registered only when checkPrintData returned true. When the limit is
                    // exceeded, the only script this request carries is the confirm dialog, whose
                    // OK click runs this handler again.
                    Page.ClientScript.RegisterStartupScript(this.GetType(),
                                                        "executePrint", script.ToString());
                }
            }
        }
        #endregion
    }
}
