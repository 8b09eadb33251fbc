/*
 * Serves a settings screen for fixed-asset ledger label output: it keeps one saved set of output
 * conditions and a grid of label detail rows (output order, item and width), and turns them into a
 * Shift-JIS CSV download. On first load or when the target type changes, searchExecute gets the
 * saved header, the detail rows and the label item list in one business-layer call. Page_PreRender
 * then binds the grid whenever useBind is set and stores searchCondition in view state for the
 * next postback. Grid rows switch between view and edit mode through ItemClick, ItemCommand and
 * the clickable panel, and RegistButton adds rows; each insert, update or delete returns a
 * refreshed detail table that setDataGridProperty binds. ExecuteButton validates the conditions,
 * asks the user to confirm large outputs through a client script, and builds the CSV into session
 * state. It then points a hidden frame at this same page with CsvDataDown=1, where Page_Load
 * writes the file and ends the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Norrivio.Allegro;
using Norrivio.Allegro.CM.MS;
using Norrivio.Allegro.Utility;
using Norrivio.Allegro.Web;
using Norrivio.Allegro.Web.WebControls;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    ///	会計管理システム
    ///		固定資産管理システム
    ///		入力画面
    ///			資産台帳ラベル出力設定画面
    /// </summary>
    public class FI_FA_13_S02 : InputPageBase
    {
        #region フィールド

        protected Header Header1;
        protected System.Web.UI.WebControls.Label MessageLabel;
        /// <summary>
        /// Target type selector; its value "1" or "2" picks the column-number table in
        /// getOutputColumn and decides how CtlAssetClassCheck sets the asset class boxes.
        /// </summary>
        protected CustomRadioButtonList OutputTargetTypeRadio;
        protected CustomCheckBox AssetClassTangibleFixedFlgCheck;
        protected CustomCheckBox AssetClassIntangibleFixedFlgCheck;
        protected CustomCheckBox AssetClassDefferdAssetFlgCheck;
        protected CustomCheckBox AssetClassOthersAssetFlgCheck;
        protected CustomCheckBox AssetClassLeaseAssetFlgCheck;
        protected CustomTextBox AssetListNoFromText;
        protected CustomTextBox AssetListNoToText;
        protected CustomTextBox EmployDeptCodeFromText;
        protected CustomTextBox EmployDeptCodeToText;
        protected ClickablePanel ClickablePanel1;
        protected ClickableDataGrid DataGrid1;
        protected CustomImageButton RegistButton;
        protected CustomImageButton CloseButton;
        protected NumberBox OutputNoNumber;
        protected CustomDropDownList OutputColumnNameList;
        protected CustomDropDownList EditOutputColumnNameList;
        protected NumberBox EditColumnSizeNumber;
        protected NumberBox ColumnSizeNumber;
        protected HtmlInputHidden SearchRetryHidden;
        /// <summary>
        /// Round-trip flag for the large-output confirmation: checkCount sets it to "R" when it
        /// asks the user, and the confirmed resubmission clears it so the row limit is skipped
        /// once.
        /// </summary>
        protected HtmlInputHidden PostCountHidden;
        protected EncodeLabel AssetListNoFromLabel;
        protected EncodeLabel AssetListNoToLabel;
        protected EncodeLabel EmployDeptCodeFromLabel;
        protected EncodeLabel EmployDeptCodeToLabel;
        protected DateBox AcquisitionContractDateFromDate;
        protected DateBox AcquisitionContractDateToDate;
        protected CustomImageButton ExecuteButton;
        /// <summary>
        /// Hidden frame whose src, when ExecuteButton_Click sets it, makes the browser request the
        /// CSV; Page_Load removes the src on every ordinary request so the file is not fetched
        /// again.
        /// </summary>
        protected HtmlGenericControl downloadFrame;

        /// <summary>
        /// Sort expression for the detail grid; set on first load and on a target type change,
        /// saved to view state by setDataGridProperty and read back in Page_Load on postback.
        /// </summary>
        private string sort;

        /// <summary>
        /// Condition passed to every business-layer query on this page. setSearchCondition fills it
        /// from the target type and asset class boxes, Page_PreRender saves it to view state and
        /// Page_Load restores it on postback, so the instance created here only lasts until that
        /// restore.
        /// </summary>
        private IF_FI_FA_13_S02_SearchCondition searchCondition = new IF_FI_FA_13_S02_SearchCondition();
        /// <summary>
        /// Output conditions gathered in ExecuteButton_Click; a new instance is created on each
        /// request, so its validation errors belong to that request only.
        /// </summary>
        private IF_FI_FA_13_S02_RowData rowData = new IF_FI_FA_13_S02_RowData();
        /// <summary>
        /// The one detail row being added or updated, filled from the new-row inputs or from the
        /// grid's edit row and validated before the insert or update call.
        /// </summary>
        private IF_FI_FA_13_S02_DtilRowData dtilRowData = new IF_FI_FA_13_S02_DtilRowData();

        #endregion

        #region ページ イベント

        /// <summary>
        /// When true, Page_PreRender rebinds the grid from the DataSource set during this request.
        /// Handlers set it false after a validation or business error, and the grid then renders
        /// from its view state without a rebind.
        /// </summary>
        private bool useBind;

        #region Page_Load
        /// <summary>
        /// Pageのロード時の処理。
        /// </summary>
        /// <param name="sender">From Object</param>
        /// <param name="e">EventArgs</param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            //ラベルリストCSV出力
            if (Request.QueryString["CsvDataDown"] != null)
            {
                // A request from the download frame carries CsvDataDown=1 and only returns the CSV
                // text built by ExecuteButton_Click, without running any of the screen logic
                // below.
                if (Request.QueryString["CsvDataDown"].Equals("1"))
                {
                    string fileName = "AssetAdminLabelData.csv";
                    // The key is PageID plus a fixed suffix: the same session slot that
                    // ExecuteButton_Click writes and CloseButton_Click removes.
                    string csvData = (string)Session[PageID + "_AssetAdminLabelDataString"];

                    // The attachment disposition makes the browser save the response as a file
                    // named AssetAdminLabelData.csv instead of showing it in the frame.
                    Response.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
                    Response.ContentType = "application/x-download";

                    //Shift-JISのバイトコードに変化させ、csvストリームを書き込んで終了
                    System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding(932);
                    // Code page 932 is the Windows Shift-JIS table, so the Japanese header and
                    // values are written as bytes in that encoding.
                    Response.BinaryWrite(sjisEnc.GetBytes(csvData));
                    // Response.End stops the request here, so no page markup follows the CSV
                    // bytes.
                    Response.End();
                    return;
                }
            }

            // Ordinary requests drop the frame's src first, so the download is only requested in
            // the response where ExecuteButton_Click adds it again.
            downloadFrame.Attributes.Remove("src");

            //初回時か、リダイレクト時の処理
            if (!this.IsPostBack)
            {
                //条件の初期化
                this.setSearchCondition(searchCondition);

                // ソート順
                this.sort = "[OUTPUT_NO], [OUTPUT_COLUMN_NAME]";

                //フラグの初期化
                useBind = true;
                // On first load, searchExecute reads with the condition just taken from the
                // controls. CtlAssetClassCheck runs after it because it may change the asset class
                // boxes and reload the item list to match.
                this.IsDirty = false;

                // 検索実行
                this.searchExecute();

                // 資産区分チェックボックスの詳細用活性制御
                this.CtlAssetClassCheck();
            }
            else
            {
                // On postback the sort and search condition come back from view state, where the
                // previous response put them; the event handlers that run next read and update
                // this restored condition.
                this.sort = (string)this.ViewState["Sort"];
                this.searchCondition = (IF_FI_FA_13_S02_SearchCondition)this.ViewState["searchCondition"];
                
                //一覧表示（ラベル列追加なので、再表示を行わない
                DataTable dt = new DataTable();
                dt = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
            }
        }
        
        #endregion

        #region OnInit
        /// <summary>
        ///	OnInit
        /// </summary>
        /// <param name="e">EventArgs</param>
        override protected void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN : この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
            //
            InitializeComponent();
            // Handlers are attached in InitializeComponent before base.OnInit runs, so Load and
            // PreRender are wired before those events fire.
            base.OnInit(e);
        }
        #endregion

        #region Web Form デザイナで生成されたコード
        
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を、
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.OutputTargetTypeRadio.SelectedIndexChanged += new System.EventHandler(this.OutputTargetTypeRadio_SelectedIndexChanged);
            this.AssetClassTangibleFixedFlgCheck.CheckedChanged += new System.EventHandler(this.AssetClassTangibleFixedFlgCheck_CheckedChanged);
            this.AssetClassIntangibleFixedFlgCheck.CheckedChanged += new System.EventHandler(this.AssetClassIntangibleFixedFlgCheck_CheckedChanged);
            this.AssetClassDefferdAssetFlgCheck.CheckedChanged += new System.EventHandler(this.AssetClassDefferdAssetFlgCheck_CheckedChanged);
            this.AssetClassOthersAssetFlgCheck.CheckedChanged += new System.EventHandler(this.AssetClassOthersAssetFlgCheck_CheckedChanged);
            this.AssetClassLeaseAssetFlgCheck.CheckedChanged += new System.EventHandler(this.AssetClassLeaseAssetFlgCheck_CheckedChanged);
            this.AssetListNoFromText.TextChanged += new System.EventHandler(this.AssetListNoFromText_TextChanged);
            this.AssetListNoToText.TextChanged += new System.EventHandler(this.AssetListNoToText_TextChanged);
            this.EmployDeptCodeFromText.TextChanged += new System.EventHandler(this.EmployDeptCodeFromText_TextChanged);
            this.EmployDeptCodeToText.TextChanged += new System.EventHandler(this.EmployDeptCodeToText_TextChanged);
            this.DataGrid1.ItemClick += new Norrivio.Allegro.Web.WebControls.ItemClickEventHandler(this.DataGrid1_ItemClick);
            this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.DataGrid1.ItemCommand += new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.RegistButton.Click += new System.Web.UI.ImageClickEventHandler(this.RegistButton_Click);
            this.ExecuteButton.Click += new System.Web.UI.ImageClickEventHandler(this.ExecuteButton_Click);
            this.ClickablePanel1.Click += new EventHandler(this.ClickablePanel1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
            this.PreRender += new EventHandler(Page_PreRender);
            this.CloseButton.Click += new System.Web.UI.ImageClickEventHandler(this.CloseButton_Click);
        }

        /// <summary>
        /// Runs after every event handler, so it binds whatever DataSource the last handler gave
        /// the grid and saves the condition as the handlers left it.
        /// </summary>
        private void Page_PreRender(object sender, EventArgs e)
        {
            if (this.useBind) DataGrid1.DataBind();
            this.ViewState["searchCondition"] = this.searchCondition;
            // The error lists of the condition and the detail row are cleared after their messages
            // have already been written to MessageLabel by the handlers.
            this.searchCondition.ClearErrors();
            this.dtilRowData.ClearErrors();
            this.FocusControl("OutputNoNumber");
        }
        #endregion
        
        #endregion

        #region イベント

        #region DataGrid1_ItemClick
        /// <summary>
        /// DataGrid1_ItemClickイベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Norrivio.Allegro.Web.WebControls.ItemClickEventArgs</param>
        private void DataGrid1_ItemClick(object sender, Norrivio.Allegro.Web.WebControls.ItemClickEventArgs e)
        {
            //明細情報取得
            DataTable dtDetail = BL_FI_FA_13_S02.DtilSelect(this.CommonData, this.searchCondition);
            // The detail rows are reloaded and rebound on each click because the grid needs a
            // DataSource to render the chosen row in edit mode.
            setDataGridProperty(dtDetail);

            // A click on an index inside the reloaded table opens that row for editing and locks
            // the new-row inputs. An index at or past the row count, such as 3 when only three
            // rows exist, returns the screen to new-row mode.
            if (dtDetail.Rows.Count > e.ItemIndex)
            {
                // 指定のItemを編集モードへ変更
                DataGrid1.EditItemIndex = e.ItemIndex;

                // コントロールの操作可能状態
                this.setNewControlCondition(false);

                // The edit row's output number box is focused through the clicked item's id part
                // followed by the control name.
                this.FocusControl(e.AppendedIDPart + "EditOutputNoNumber");
            }
            else
            {
                // コントロールの操作可能状態
                setNewControlCondition(true);
            }

            // A rebind is needed in both cases so the grid either shows the edit row or leaves
            // edit mode.
            useBind = true;
        }
        #endregion

        #region DataGrid1_ItemDataBound
        /// <summary>
        /// DataRow追加時のDataSource設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only the item in edit mode gets work here: its item list is filled from ClassSelect,
            // and the stored item is preselected by rebuilding the list value from the row's
            // columns.
            DataRowView dtlRow = (DataRowView)e.Item.DataItem;

            // The item list is queried with the current search condition, so it follows the target
            // type and asset class boxes.
            DataTable dtLabel = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);

            string labelColumnName = string.Empty;

            switch (e.Item.ItemType)
            {
                case ListItemType.EditItem:
                    {
                        CustomDropDownList outputColumnNameList = (CustomDropDownList)e.Item.FindControl("EditOutputColumnNameList");
                        outputColumnNameList.DataSource = dtLabel;
                        // List values are CLASS_TYPE_CODE strings whose first character is the
                        // label column type that the Update command splits back out.
                        outputColumnNameList.DataValueField = "CLASS_TYPE_CODE";
                        outputColumnNameList.DataTextField = "CLASS_TYPE_SHORT_NAME";
                        outputColumnNameList.DataBind();

                        //項目種別で判定項目を編集
                        labelColumnName = dtlRow["LABEL_COLUMN_TYPE"].ToString();
                        // Fixed items (type "1") store only a column name, so the value is rebuilt
                        // as the type, a space and the number from getOutputColumn: type "1" with
                        // 資産名 gives "1 3". Other types are rebuilt as type, ASSET_CLASS and
                        // CLASS_TYPE_CODE joined with no separator.
                        if (dtlRow["LABEL_COLUMN_TYPE"].ToString() == "1")
                        {
                            labelColumnName = labelColumnName + " " + getOutputColumn(dtlRow["OUTPUT_COLUMN_NAME"].ToString());
                        }
                        else
                        {
                            labelColumnName = labelColumnName + dtlRow["ASSET_CLASS"].ToString() + dtlRow["CLASS_TYPE_CODE"].ToString();
                        }

                        // The rebuilt string has to equal one of the bound list values for the
                        // row's stored item to be selected.
                        outputColumnNameList.SelectedValue =  labelColumnName;
                    }
                    break;
            }
        }

        /// <summary>
        /// 項目名称から数値に変換
        /// </summary>
        /// <param name="outputColumnName"></param>
        /// <returns></returns>
        private string getOutputColumn(string outputColumnName)
        {
            // Maps a fixed item's display name to its column number as a string. The number
            // depends on the target type because the two tables order the columns differently.
            string setColumn = string.Empty;

            // Target type "1" uses this table; any other value, an empty selection included, uses
            // the second one.
            if (this.OutputTargetTypeRadio.SelectedValue == "1")
            {
                switch (outputColumnName)
                {
                    case "資産台帳番号":
                        setColumn = "1";
                        break;
                    case "資産明細行番号":
                        setColumn = "2";
                        break;
                    case "資産名":
                        setColumn = "3";
                        break;
                    case "型式":
                        setColumn = "4";
                        break;
                    case "品名":
                        setColumn = "5";
                        break;
                    case "管理部門":
                        setColumn = "6";
                        break;
                    case "使用部門":
                        setColumn = "7";
                        break;
                    case "設置場所":
                        setColumn = "8";
                        break;
                    case "購入先":
                        setColumn = "9";
                        break;
                    case "製造元":
                        setColumn = "10";
                        break;
                    case "貸与先":
                        setColumn = "11";
                        break;
                    case "取得日":
                        setColumn = "12";
                        break;
                    case "償却開始日":
                        setColumn = "13";
                        break;
                    case "稟議書番号":
                        setColumn = "14";
                        break;
                    case "プロジェクト":
                        setColumn = "15";
                        break;
                    case "資産種別":
                        setColumn = "16";
                        break;
                    case "資産台帳":
                        setColumn = "17";
                        break;
                    // A name missing from the table yields an empty string, and ItemDataBound then
                    // builds "1 " with a trailing space.
                    default:
                        setColumn = "";
                        break;
                }
            }
            else
            {
                // This table puts the five contract items at 6 to 10 and shifts later items: 管理部門
                // is 6 under type "1" but 11 here, and 資産台帳 is 17 there but 18 here.
                switch (outputColumnName)
                {
                    case "資産台帳番号":
                        setColumn = "1";
                        break;
                    case "資産明細行番号":
                        setColumn = "2";
                        break;
                    case "資産名":
                        setColumn = "3";
                        break;
                    case "型式":
                        setColumn = "4";
                        break;
                    case "品名":
                        setColumn = "5";
                        break;
                    case "契約番号":
                        setColumn = "6";
                        break;
                    case "契約会社":
                        setColumn = "7";
                        break;
                    case "契約日":
                        setColumn = "8";
                        break;
                    case "契約開始日":
                        setColumn = "9";
                        break;
                    case "契約終了日":
                        setColumn = "10";
                        break;
                    case "管理部門":
                        setColumn = "11";
                        break;
                    case "使用部門":
                        setColumn = "12";
                        break;
                    case "設置場所":
                        setColumn = "13";
                        break;
                    case "購入先":
                        setColumn = "14";
                        break;
                    case "製造元":
                        setColumn = "15";
                        break;
                    case "稟議書番号":
                        setColumn = "16";
                        break;
                    case "プロジェクト":
                        setColumn = "17";
                        break;
                    case "資産台帳":
                        setColumn = "18";
                        break;
                    default:
                        setColumn = "";
                        break;
                }
            }
            return setColumn;
        }

        #endregion

        #region DataGrid1_ItemCommand
        /// <summary>
        /// DataGrid1_ItemCommandイベントハンドラ
        /// </summary>
        /// <param name="source">object</param>
        /// <param name="e">System.Web.UI.WebControls.DataGridCommandEventArgs</param>
        private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Handles the Delete and Update commands raised inside grid rows; any other command
            // name matches no case and changes nothing.
            DataTable dtDetail = new DataTable();

            switch (e.CommandName)
            {
                // Delete can come from a normal row or the edit row, so each key is read from the
                // hidden field that matches the item type.
                case "Delete":
                    IF_FI_FA_13_S02_KeyColumn keys1 = new IF_FI_FA_13_S02_KeyColumn();

                    //項目種別
                    if (e.Item.ItemType == ListItemType.EditItem)
                        keys1.OutputTargetType = ((HtmlInputHidden)e.Item.FindControl("EditOutputTargetTypeHidden")).Value.Trim();
                    else
                        keys1.OutputTargetType = ((HtmlInputHidden)e.Item.FindControl("OutputTargetTypeHidden")).Value.Trim();

                    //行番号
                    if (e.Item.ItemType == ListItemType.EditItem)
                        keys1.LineNo = ((HtmlInputHidden)e.Item.FindControl("EditLineNoHidden")).Value.Trim();
                    else
                        keys1.LineNo = ((HtmlInputHidden)e.Item.FindControl("LineNoHidden")).Value.Trim();

                    // データキーのValidate処理
                    if (keys1.HasErrors)
                    {
                        // A key error is shown and focus goes back to the row; the grid is not
                        // rebound, so it keeps its current rows.
                        MessageLabel.Text = keys1.ErrorMessage;
                        if (e.Item.ItemType == ListItemType.EditItem)
                            this.FocusControl(e.Item.FindControl("EditOutputNoNumber").ClientID);
                        else
                            this.FocusControl(e.Item.FindControl("DeleteButton").ClientID);
                            
                        useBind = false;
                        break;
                    }

                    // The delete call receives the keys, the search condition and the grid's
                    // update timestamp for this item, and returns the refreshed detail table that
                    // is bound in place of the old rows.
                    try
                    {
                        // 削除処理
                        dtDetail = BL_FI_FA_13_S02.DtilDelete(CommonData, keys1, searchCondition, DataGrid1.GetUpdateDateTime(e.Item.ItemIndex));
                        setDataGridProperty(dtDetail);

                        // コントロールの操作制御
                        this.setNewControlCondition(true);

                        // 行位置の初期化
                        useBind = true;

                        // 完了メッセージ表示
                        this.IsDirty = false;
                        // After a delete the screen leaves edit mode and shows the completion
                        // message.
                        this.setMessageLabel(HtmlMessage(AllegroMessage.S00003));
                    }
                    catch (AllegroException ex)
                    {
                        // On a business error the row stays as rendered and the exception's own
                        // message is shown.
                        if (e.Item.ItemType == ListItemType.EditItem)
                            this.FocusControl(e.Item.FindControl("EditOutputNoNumber").ClientID);
                        else
                            this.FocusControl(e.Item.FindControl("DeleteButton").ClientID);

                        this.setMessageLabel(ex.HtmlMessage);
                        useBind = false;
                    }

                    break;

                case "Update":

                    CustomDropDownList ddl = (CustomDropDownList)e.Item.FindControl("EditOutputColumnNameList");

                    // Selecting each index in turn collects every item's text into columnNames,
                    // which Validate receives with the item count. The user's selection is saved
                    // first and restored after the loop, so the chosen item is what gets stored.
                    int selIndex = ddl.SelectedIndex;
                    int addColumnCount = ddl.Items.Count;
                    string[] columnNames = new string[addColumnCount];

                    for (int i = 0; i < addColumnCount; i++)
                    {
                        ddl.SelectedIndex = i;
                        columnNames[i] = ddl.SelectedItem.ToString();
                    }

                    ddl.SelectedIndex = selIndex;

                    //画面からの入力値を「資産情報」に格納

                    //項目種別
                    dtilRowData.OutputTargetType = ((HtmlInputHidden)e.Item.FindControl("EditOutputTargetTypeHidden")).Value.Trim();
                    //行番号
                    dtilRowData.LineNo = ((HtmlInputHidden)e.Item.FindControl("EditLineNoHidden")).Value.Trim();
                    //出力順番号
                    dtilRowData.OutputNo = ((NumberBox)e.Item.FindControl("EditOutputNoNumber")).Text.Trim();
                    //出力項目名
                    dtilRowData.OutputColumnName = ((CustomDropDownList)e.Item.FindControl("EditOutputColumnNameList")).SelectedItem.ToString().Trim();
                    //出力桁数
                    dtilRowData.ColumnSize = ((NumberBox)e.Item.FindControl("EditColumnSizeNumber")).Text.Trim();

                    //ラベル項目種別
                    string outputValue = string.Empty;
                    outputValue = ((CustomDropDownList)e.Item.FindControl("EditOutputColumnNameList")).SelectedValue.Trim();
                    // The first character of the list value is the label column type; for other
                    // types the second character is the asset class and the rest is the class type
                    // code, so "312" gives type "3", asset class "1" and code "2". The value needs
                    // one character, or two for non-fixed types, for these Substring calls to
                    // succeed.
                    dtilRowData.LabelColumnType = outputValue.Substring(0, 1);

                    // Fixed items (type "1") carry no asset class or class type code.
                    if (dtilRowData.LabelColumnType == "1")
                    {
                        //固定の項目の場合は、引渡し不要
                        dtilRowData.AssetClass = string.Empty;
                        dtilRowData.ClassTypeCode = string.Empty;
                    }
                    else
                    {
                        //項目種別が資産区分・資産種別・貸与情報の場合は、管理資産Lを引渡し
                        dtilRowData.AssetClass = outputValue.Substring(1, 1);
                        //固定の場合は、固定値をクラス種別に引き渡す
                        dtilRowData.ClassTypeCode = outputValue.Substring(2);
                    }

                    //Validate処理
                    if (dtilRowData.HasErrors)
                    {
                        // Errors already recorded while the row's properties were set stop the
                        // update before Validate runs.
                        MessageLabel.Text = dtilRowData.ErrorMessage;
                        this.FocusControl(e.Item.FindControl("EditOutputNoNumber").ClientID);
                        useBind = false;
                        break;
                    }

                    // Validate also receives CommonData and the full item list; any error it adds
                    // leaves the row in edit mode with focus on its output number.
                    dtilRowData.Validate(this.CommonData, addColumnCount, columnNames);
                    if (dtilRowData.HasErrors)
                    {
                        setMessageLabel(dtilRowData.ErrorMessage);
                        this.FocusControl(e.Item.FindControl("EditOutputNoNumber").ClientID);
                        useBind = false;
                        break;
                    }

                    // The update returns the refreshed detail table; binding it and calling
                    // setNewControlCondition(true) takes the grid out of edit mode.
                    try
                    {
                        // 更新処理
                        dtDetail = BL_FI_FA_13_S02.DtilUpdate(this.CommonData, this.searchCondition, dtilRowData, DataGrid1.GetUpdateDateTime(e.Item.ItemIndex));

                        // 一覧表示
                        setDataGridProperty(dtDetail);

                        // コントロールの操作制御
                        this.setNewControlCondition(true);

                        // 行位置の初期化
                        useBind = true;

                        // 完了メッセージ表示
                        this.IsDirty = false;
                        this.setMessageLabel(HtmlMessage(AllegroMessage.S00001));
                    }
                    catch (AllegroException ex)
                    {
                        // On a business error the edit row stays open and is not rebound, so the
                        // user's entries remain for correction.
                        this.FocusControl(e.Item.FindControl("EditOutputNoNumber").ClientID);
                        this.setMessageLabel(ex.HtmlMessage);
                        useBind = false;
                    }
                    break;
            }
        }
        #endregion

        #region ClickablePanel1_Click
        /// <summary>
        /// ClickablePanel1_Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ClickablePanel1_Click(object sender, EventArgs e)
        {
            // The panel only posts back while a row is being edited, because
            // setNewControlCondition turns AutoPostBack on then. A click abandons the edit: it
            // rereads the condition, reloads rows and item list together and returns to new-row
            // mode.
            DataTable dtDetail = new DataTable();
            DataTable dtLabel = new DataTable();

            //検索条件設定
            setSearchCondition(this.searchCondition);

            // 明細情報取得
            BL_FI_FA_13_S02.DtilAndClassSelect(this.CommonData, this.searchCondition, ref dtDetail, ref dtLabel);

            // グリッドへデータバインド
            setDataGridProperty(dtDetail);

            //ラベル項目リストの取得
            setList(dtLabel);

            // コントロールの操作制御
            this.setNewControlCondition(true);
        }
        #endregion

        #region searchExecute
        /// <summary>
        /// 検索処理
        /// </summary>
        private void searchExecute()
        {
            // 画面情報取得
            DataTable dtLabel = new DataTable();
            // One Select call fills three tables: the saved output header, the detail rows and the
            // label item list, each passed to its own setter below.
            DataTable dtDetail = new DataTable();
            DataTable dtList = new DataTable();

            BL_FI_FA_13_S02.Select(this.CommonData, this.searchCondition, ref dtLabel, ref dtDetail, ref dtList);

            // 取得した情報をフィールドに設定
            setData(dtLabel);

            // グリッドへデータバインド
            setDataGridProperty(dtDetail);

            // ラベル項目リストの取得
            setList(dtList);
        }
        #endregion

        #region setList
        /// <summary>
        /// ラベル項目リストの取得
        /// </summary>
        /// <param name="dtList">ラベル項目リスト</param>
        private void setList(DataTable dtList)
        {
            // Binds the new-row item list; values are CLASS_TYPE_CODE strings whose leading
            // characters RegistButton_Click splits into type, asset class and code.
            this.OutputColumnNameList.DataSource = dtList;
            this.OutputColumnNameList.DataValueField = "CLASS_TYPE_CODE";
            this.OutputColumnNameList.DataTextField = "CLASS_TYPE_SHORT_NAME";
            this.OutputColumnNameList.DataBind();
        }
        #endregion

        #region setData
        /// <summary>
        /// 取得した情報を画面に再設定する
        /// </summary>
        /// <param name="dtLabel"></param>
        private void setData(DataTable dtLabel)
        {
            // Only the first header row is read. With no row, the controls keep their values and
            // view state records that no saved header exists.
            if (dtLabel.Rows.Count > 0)
            {
                DataRow dr = dtLabel.Rows[0];

                string outputTargetType = dr["OUTPUT_TARGET_TYPE"].ToString();
                // Only "1" and "2" are accepted as target types; any other stored value clears the
                // radio selection.
                if (outputTargetType == "1" || outputTargetType == "2")
                {
                    this.OutputTargetTypeRadio.SelectedValue = outputTargetType;
                }
                else
                {
                    this.OutputTargetTypeRadio.SelectedIndex = -1;
                }


                // Each flag column maps "1" to checked and every other value, null included, to
                // unchecked.
                if (dr["ASSET_CLASS_TANGIBLE_FIXED_FLG"].ToString() == "1")
                {
                    this.AssetClassTangibleFixedFlgCheck.Checked = true;
                }
                else
                {
                    this.AssetClassTangibleFixedFlgCheck.Checked = false;
                }
                if (dr["ASSET_CLASS_INTANGIBLE_FIXED_FLG"].ToString() == "1")
                {
                    this.AssetClassIntangibleFixedFlgCheck.Checked = true;
                }
                else
                {
                    this.AssetClassIntangibleFixedFlgCheck.Checked = false;
                }

                if (dr["ASSET_CLASS_DEFFERD_ASSET_FLG"].ToString() == "1")
                {
                    this.AssetClassDefferdAssetFlgCheck.Checked = true;
                }
                else
                {
                    this.AssetClassDefferdAssetFlgCheck.Checked = false;
                }

                if (dr["ASSET_CLASS_OTHERS_ASSET_FLG"].ToString() == "1")
                {
                    this.AssetClassOthersAssetFlgCheck.Checked = true;
                }
                else
                {
                    this.AssetClassOthersAssetFlgCheck.Checked = false;
                }

                if (dr["ASSET_CLASS_LEASE_ASSET_FLG"].ToString() == "1")
                {
                    this.AssetClassLeaseAssetFlgCheck.Checked = true;
                }
                else
                {
                    this.AssetClassLeaseAssetFlgCheck.Checked = false;
                }

                this.AssetListNoFromText.Text = dr["ASSET_LIST_NO_FROM"].ToString();
                this.AssetListNoToText.Text = dr["ASSET_LIST_NO_TO"].ToString();
                this.AssetListNoFromLabel.Text = dr["ASSET_LIST_NAME_FROM"].ToString();
                this.AssetListNoToLabel.Text = dr["ASSET_LIST_NAME_TO"].ToString();

                this.EmployDeptCodeFromText.Text = dr["EMPLOY_DEPT_CODE_FROM"].ToString();
                this.EmployDeptCodeToText.Text = dr["EMPLOY_DEPT_CODE_TO"].ToString();

                string employDeptName = string.Empty;
                // Department names are not read from the header row; each is looked up from its
                // code through Dept.IsExists.
                Dept.IsExists(this.CommonData, this.EmployDeptCodeFromText.Text, ref employDeptName);
                this.EmployDeptCodeFromLabel.Text = employDeptName;

                Dept.IsExists(this.CommonData, this.EmployDeptCodeToText.Text, ref employDeptName);
                this.EmployDeptCodeToLabel.Text = employDeptName;

                this.AcquisitionContractDateFromDate.Text = dr["ACQUISITION_CONTRACT_DATE_FROM"].ToString();
                this.AcquisitionContractDateToDate.Text = dr["ACQUISITION_CONTRACT_DATE_TO"].ToString();

                // The saved timestamp and ExistsFlg "1" are kept for ExecuteButton_Click, which
                // passes both to the settings update.
                this.ViewState["UpdateDateTime"] = new StateBagDateTime((DateTime)dr["PRG_UPDATE_DATETIME"]);
                this.ViewState["ExistsFlg"] = "1";
            }
            else
            {
                // With no saved header the timestamp is an empty string, which ExecuteButton_Click
                // replaces with a default DateTime, and ExistsFlg "0" records that nothing is
                // stored yet.
                this.ViewState["UpdateDateTime"] = string.Empty;
                this.ViewState["ExistsFlg"] = "0";
            }
        }
        #endregion

        #region setNewControlCondition
        /// <summary>
        /// 新規入力
        /// </summary>
        /// <param name="condition">操作可能ならtrue,不可能ならfalse</param>
        private void setNewControlCondition(bool condition)
        {
            // true enables the new-row inputs and the Regist button, stops panel postbacks,
            // cancels any edit row and asks for a rebind. false only locks the inputs and lets a
            // panel click post back; the caller sets the edit index.
            OutputNoNumber.Enabled = condition;
            OutputColumnNameList.Enabled = condition;
            ColumnSizeNumber.Enabled = condition;
            RegistButton.Enabled = condition;
            ClickablePanel1.AutoPostBack = !condition;
            if (condition)
            {
                DataGrid1.EditItemIndex = -1;
                this.FocusControl("OutputNoNumber");
                useBind = true;
            }
        }
        #endregion

        #region setDataGridProperty
        /// <summary>
        /// グリッドへデータバインド
        /// </summary>
        /// <param name="dt"></param>
        private void setDataGridProperty(DataTable dt)
        {
            // The table is wrapped in a DataView sorted by this.sort, and the same sort goes to
            // view state so a postback restores the order.
            DataView dv = new DataView(dt);
            this.ViewState["Sort"] = dv.Sort = this.sort;
            DataGrid1.DataSource = dv;

            // The page size equals the row count so every row sits on one page; an empty table
            // uses 100 so the size is never zero.
            if (dt.Rows.Count == 0)
            {
                DataGrid1.PageSize = 100;
            }
            else
            {
                DataGrid1.PageSize = dt.Rows.Count;
            }

            // These two checks pull the page index back to the last filled page. With 5 rows (page
            // size 5) and index 2: 5 < 10 sets the index to 5/5 = 1, then 5 == 5×1 lowers it to 0.
            // An empty table ends on index 0 from the first check, and the second check skips it.
            if (dt.Rows.Count < DataGrid1.PageSize * DataGrid1.CurrentPageIndex)
            {
                DataGrid1.CurrentPageIndex = dt.Rows.Count / DataGrid1.PageSize;
            }
            if (dt.Rows.Count == DataGrid1.PageSize * DataGrid1.CurrentPageIndex && dt.Rows.Count != 0)
            {
                DataGrid1.CurrentPageIndex = DataGrid1.CurrentPageIndex - 1;
            }

            DataGrid1.Visible = true;

            if (dt.Rows.Count != 0)
            {
                StringBuilder sbResultCount = new StringBuilder();
                sbResultCount.Append(dt.Rows.Count.ToString()).Append("件");
            }

            // Any error recorded on the search condition is shown with each grid load, since every
            // reload passes through here.
            if (searchCondition.HasErrors)
            {
                this.setMessageLabel(this.searchCondition.ErrorMessage);
            }

        }
        #endregion

        #region setMessageLabel
        /// <summary>
        /// 引数のメッセージをエラーメッセージエリアにセットする
        /// </summary>
        /// <param name="errorMessage">セットするメッセージ</param>
        private void setMessageLabel(string errorMessage)
        {
            MessageLabel.Text = errorMessage;

        }
        #endregion

        #region setSearchCondition
        /// <summary>
        /// 情報をキー値クラスにセットする処理
        /// </summary>
        /// <param name="searchConditionTarget">検索条件に格納するFI_FA_13_S02_SearchConditionクラス</param>
        private void setSearchCondition(IF_FI_FA_13_S02_SearchCondition searchConditionTarget)
        {
            //項目種別
            searchConditionTarget.OutputTargetType = this.OutputTargetTypeRadio.SelectedValue.Trim();

            //資産区分(有形固定資産)
            searchConditionTarget.AssetClassTangibleFixedFlg
                = this.AssetClassTangibleFixedFlgCheck.Checked == true ? "1" : "0";

            //資産区分(無形固定資産)
            searchConditionTarget.AssetClassIntangibleFixedFlg
                = this.AssetClassIntangibleFixedFlgCheck.Checked == true ? "1" : "0";

            //資産区分(繰延資産)
            searchConditionTarget.AssetClassDefferdAssetFlg
                = this.AssetClassDefferdAssetFlgCheck.Checked == true ? "1" : "0";

            //資産区分(その他)
            searchConditionTarget.AssetClassOthersAssetFlg
                = this.AssetClassOthersAssetFlgCheck.Checked == true ? "1" : "0";

            //資産区分(貸与)
            searchConditionTarget.AssetClassLeaseAssetFlg
                = this.AssetClassLeaseAssetFlgCheck.Checked == true ? "1" : "0";

            //データ件数取得区分
            searchConditionTarget.COUNT_CHECK = "0";
        }
        #endregion

        #region RegistButton_Click
        /// <summary>
        /// 行追加処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.Web.UI.ImageClickEventArgs</param>
        private void RegistButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Adds one detail row from the new-row inputs in the same steps as the grid's Update
            // command: collect all item texts, decode the selected value, validate in two stages,
            // then insert.
            DataTable dtDetail = new DataTable();

            // All item texts are collected by selecting each index in turn, and the user's choice
            // is restored before it is read below.
            int selIndex = OutputColumnNameList.SelectedIndex;
            int addColumnCount = OutputColumnNameList.Items.Count;
            string[] columnNames = new string[addColumnCount];

            for (int i = 0; i < addColumnCount; i++)
            {
                OutputColumnNameList.SelectedIndex = i;
                columnNames[i] = OutputColumnNameList.SelectedItem.ToString();
            }

            OutputColumnNameList.SelectedIndex = selIndex;

            //画面からの入力値を「資産情報」に格納

            //項目種別
            dtilRowData.OutputTargetType = this.OutputTargetTypeRadio.SelectedValue.Trim();
            //出力順番号
            dtilRowData.OutputNo = this.OutputNoNumber.Text.Trim();
            //出力項目
            dtilRowData.OutputColumnName = this.OutputColumnNameList.SelectedItem.ToString().Trim();
            //出力桁数
            dtilRowData.ColumnSize = this.ColumnSizeNumber.Text.Trim();

            //ラベル項目種別
            string outputValue = string.Empty;
            // Decoded as for the edit row: the first character is the label column type, followed
            // by asset class and class type code for non-fixed types. An item has to be selected,
            // since the value is split by position.
            outputValue = this.OutputColumnNameList.SelectedValue.Trim();
            dtilRowData.LabelColumnType = outputValue.Substring(0, 1);

            if (dtilRowData.LabelColumnType == "1")
            {
                //固定の項目の場合は、引渡し不要
                dtilRowData.AssetClass = string.Empty;
                dtilRowData.ClassTypeCode = string.Empty;
            }
            else
            {
                //項目種別が資産区分・資産種別・貸与情報の場合は、管理資産Lを引渡し
                dtilRowData.AssetClass = outputValue.Substring(1, 1);
                //固定の場合は、固定値をクラス種別に引き渡す
                dtilRowData.ClassTypeCode = outputValue.Substring(2);
            }

            //Validate処理
            if (dtilRowData.HasErrors)
            {
                // Errors found while the row properties were set stop the insert without a rebind.
                MessageLabel.Text = dtilRowData.ErrorMessage;
                useBind = false;
                return;
            }

            // Validate receives the item count and every item text along with CommonData; its
            // errors also stop the insert.
            dtilRowData.Validate(this.CommonData, addColumnCount, columnNames);
            if (dtilRowData.HasErrors)
            {
                setMessageLabel(dtilRowData.ErrorMessage);
                useBind = false;
                return;
            }

            try
            {
                //登録処理
                dtDetail = BL_FI_FA_13_S02.DtilInsert(this.CommonData, this.searchCondition, this.dtilRowData);

                // 画面を初期化
                this.OutputNoNumber.Text = string.Empty;
                // After a successful insert the new-row inputs are cleared for the next entry.
                this.OutputColumnNameList.SelectedIndex = -1;
                this.ColumnSizeNumber.Text = string.Empty;

                // 一覧表示
                setDataGridProperty(dtDetail);

                // 行位置の初期化
                useBind = true;

                // 完了メッセージ表示
                this.IsDirty = false;
                this.setMessageLabel(HtmlMessage(AllegroMessage.S00001));
            }
            catch (AllegroException ex)
            {
                // On a business error the inputs keep their values and the grid is not rebound.
                this.setMessageLabel(ex.HtmlMessage);
                useBind = false;
            }
        }
        #endregion

        #region OutputTargetTypeRadio_SelectedIndexChanged
        /// <summary>
        /// 項目種別変更処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OutputTargetTypeRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            //条件の初期化
            this.setSearchCondition(searchCondition);

            // ソート順
            this.sort = "[OUTPUT_NO], [OUTPUT_COLUMN_NAME]";

            //フラグの初期化
            useBind = true;
            // Repeats the first-load sequence for the new target type, then cancels any edit row
            // and clears the new-row inputs, since the saved settings and item list have changed.
            this.IsDirty = false;

            // 検索実行
            this.searchExecute();

            // 資産区分チェックボックスの詳細用活性制御
            this.CtlAssetClassCheck();

            //詳細情報の初期化
            this.setNewControlCondition(true);

            //行追加情報の初期化
            OutputNoNumber.Text = string.Empty;
            OutputColumnNameList.SelectedIndex = -1;
            ColumnSizeNumber.Text = string.Empty;

            // 初期位置へ行く
            this.FocusControl("OutputNoNumber", sender);
        }
        #endregion

        #region CtlAssetClassCheck
        /// <summary>
        /// 資産区分チェックボックスの
        /// </summary>
        private void CtlAssetClassCheck()
        {
            // Type "1" leaves the tangible, intangible, deferred and others boxes editable and
            // forces the lease box off and locked. Any other type checks only the lease box and
            // locks all five.
            if (this.OutputTargetTypeRadio.SelectedValue == "1")
            {
                this.AssetClassLeaseAssetFlgCheck.Checked = false;

                // 操作可能・不可能を選択
                this.AssetClassTangibleFixedFlgCheck.Enabled = true;
                this.AssetClassIntangibleFixedFlgCheck.Enabled = true;
                this.AssetClassDefferdAssetFlgCheck.Enabled = true;
                this.AssetClassOthersAssetFlgCheck.Enabled = true;
                this.AssetClassLeaseAssetFlgCheck.Enabled = false;
            }
            else
            {
                this.AssetClassTangibleFixedFlgCheck.Checked = false;
                this.AssetClassIntangibleFixedFlgCheck.Checked = false;
                this.AssetClassDefferdAssetFlgCheck.Checked = false;
                this.AssetClassOthersAssetFlgCheck.Checked = false;
                this.AssetClassLeaseAssetFlgCheck.Checked = true;

                // 操作可能・不可能を選択
                this.AssetClassTangibleFixedFlgCheck.Enabled = false;
                this.AssetClassIntangibleFixedFlgCheck.Enabled = false;
                this.AssetClassDefferdAssetFlgCheck.Enabled = false;
                this.AssetClassOthersAssetFlgCheck.Enabled = false;
                this.AssetClassLeaseAssetFlgCheck.Enabled = false;
                
                // ラベル項目リストの取得(貸与時の再設定)
                this.setSearchCondition(searchCondition);
                // The boxes were changed after searchExecute had loaded the item list, so the
                // condition is rebuilt and the list is queried again to match the lease setting.
                DataTable dtList = new DataTable();
                dtList = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
                this.setList(dtList);
            }
        }
        #endregion

        #region AssetClassTangibleFixedFlgCheck_CheckedChanged
        /// <summary>
        /// 資産区分(有形固定資産)操作時の選択項目リスト取得
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetClassTangibleFixedFlgCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The condition is updated even during an edit, so Page_PreRender saves the new flag.
            // The item list is only reloaded while it is enabled, because a locked list means a
            // grid row is being edited.
            this.setSearchCondition(this.searchCondition);

            if (!this.OutputColumnNameList.Enabled)
            {
                this.FocusControl("AssetClassTangibleFixedFlgCheck");
                return;
            }

            DataTable dtList = new DataTable();
            dtList = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
            this.setList(dtList);
        }
        #endregion

        #region AssetClassIntangibleFixedFlgCheck_CheckedChanged
        /// <summary>
        /// 資産区分(無形固定資産)操作時の選択項目リスト取得
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetClassIntangibleFixedFlgCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Same flow as the tangible box: the flag always goes into the condition, and the list
            // is reloaded only outside edit mode.
            this.setSearchCondition(this.searchCondition);

            if (!this.OutputColumnNameList.Enabled)
            {
                this.FocusControl("AssetClassIntangibleFixedFlgCheck");
                return;
            }

            DataTable dtList = new DataTable();
            dtList = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
            this.setList(dtList);
        }
        #endregion

        #region AssetClassDefferdAssetFlgCheck_CheckedChanged
        /// <summary>
        /// 資産区分(繰延資産)操作時の選択項目リスト取得
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetClassDefferdAssetFlgCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Updates the deferred flag and, outside edit mode, reloads the item list for the new
            // set of asset classes.
            this.setSearchCondition(this.searchCondition);

            if (!this.OutputColumnNameList.Enabled)
            {
                this.FocusControl("AssetClassDefferdAssetFlgCheck");
                return;
            }

            DataTable dtList = new DataTable();
            dtList = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
            this.setList(dtList);
        }
        #endregion

        #region AssetClassOthersAssetFlgCheck_CheckedChanged
        /// <summary>
        /// 資産区分(その他)操作時の選択項目リスト取得
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetClassOthersAssetFlgCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Updates the others flag and, outside edit mode, reloads the item list for the new
            // set of asset classes.
            this.setSearchCondition(this.searchCondition);

            if (!this.OutputColumnNameList.Enabled)
            {
                this.FocusControl("AssetClassOthersAssetFlgCheck");
                return;
            }

            DataTable dtList = new DataTable();
            dtList = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
            this.setList(dtList);
        }
        #endregion

        #region AssetClassLeaseAssetFlgCheck_CheckedChanged
        /// <summary>
        /// 資産区分(貸与)操作時の選択項目リスト取得
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetClassLeaseAssetFlgCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Updates the lease flag and, outside edit mode, reloads the item list for the new set
            // of asset classes.
            this.setSearchCondition(this.searchCondition);

            if (!this.OutputColumnNameList.Enabled)
            {
                this.FocusControl("AssetClassLeaseAssetFlgCheck");
                return;
            }

            DataTable dtList = new DataTable();
            dtList = BL_FI_FA_13_S02.ClassSelect(this.CommonData, this.searchCondition);
            this.setList(dtList);
        }
        #endregion

        #region AssetListNoFromText_TextChanged
        /// <summary>
        /// 資産リスト(From)テキスト変更時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetListNoFromText_TextChanged(object sender, EventArgs e)
        {
            // useBind is cleared so this lookup-only postback does not rebind the grid.
            useBind = false;

            // 資産リストNo(From)入力判定
            if (this.AssetListNoFromText.Text.Trim().Length == 0)
            {
                // An empty number clears the name and moves focus to the To box without a lookup.
                this.AssetListNoFromLabel.Text = string.Empty;
                this.FocusControl("AssetListNoToText", sender);
                return;
            }

            string assetListName = string.Empty;
            // 資産リストNoチェック処理
            bool okFlg = this.isExistsAssetList(this.AssetListNoFromText.Text.Trim(), out assetListName);
            // 資産リストNoラベル表示
            this.AssetListNoFromLabel.Text = assetListName;
            // Focus moves on only when the number exists; otherwise it stays on this box, with the
            // not-found text shown in the label.
            if (okFlg)
            {
                this.FocusControl("AssetListNoToText", sender);
            }
            else
            {
                this.FocusControl("AssetListNoFromText", sender);
            }
        }

        /// <summary>
        /// 資産リスト存在チェック
        /// </summary>
        /// <param name="assetListNo">資産リストNo</param>
        /// <param name="assetListName">資産リスト名称</param>
        /// <returns></returns>
        private bool isExistsAssetList(string assetListNo, out string assetListName)
        {
            // 入力がない場合
            if (assetListNo.Trim().Length == 0)
            {
                // Blank input is reported as not found with an empty name, without calling
                // AssetList.IsExists.
                assetListName = string.Empty;
                return false;
            }
            // 処理結果
            bool ret = false;
            string assetList = string.Empty;
            // 資産リスト存在チェック
            ret = AssetList.IsExists(this.CommonData, assetListNo, ref assetList);
            // When the list is missing, the name output carries message text S10028, and the
            // caller puts that text in the label.
            if (!ret)
            {
                // 条件不正（資産リストなし）
                assetListName = AllegroMessage.S10028;
                ret = false;
            }
            else
            {
                assetListName = assetList;
                ret = true;
            }
            return ret;
        }
        #endregion

        #region AssetListNoToText_TextChanged
        /// <summary>
        /// 資産リスト(To)テキスト変更時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void AssetListNoToText_TextChanged(object sender, EventArgs e)
        {
            useBind = false;

            // 資産リストNo(To)入力判定
            if (this.AssetListNoToText.Text.Trim().Length == 0)
            {
                // An empty To number clears its label and hands focus to the department From box.
                this.AssetListNoToLabel.Text = string.Empty;
                this.FocusControl("EmployDeptCodeFromText", sender);
                return;
            }

            string assetListName = string.Empty;
            // 資産リストNoチェック処理
            bool okFlg = this.isExistsAssetList(this.AssetListNoToText.Text.Trim(), out assetListName);
            // 資産リストNoラベル表示
            this.AssetListNoToLabel.Text = assetListName;
            if (okFlg)
            {
                this.FocusControl("EmployDeptCodeFromText", sender);
            }
            else
            {
                // A number that is not found keeps focus here, with the message text in the label.
                this.FocusControl("AssetListNoToText", sender);
            }
        }
        #endregion

        #region EmployDeptCodeFromText_TextChanged
        /// <summary>
        /// 利用部署（自）変更処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void EmployDeptCodeFromText_TextChanged(object sender, EventArgs e)
        {
            // 利用部署コードの入力判定
            if (this.EmployDeptCodeFromText.Text.Length == 0)
            {
                // The length check is made without trimming, so input of spaces goes on to
                // Dept.IsExists.
                this.EmployDeptCodeFromLabel.Text = string.Empty;
                this.FocusControl("EmployDeptCodeToText", sender);
                return;
            }

            string EmployDeptName = string.Empty;

            // 利用部署コードチェック処理
            bool okFlg = Dept.IsExists(this.CommonData, this.EmployDeptCodeFromText.Text, ref EmployDeptName);
            this.EmployDeptCodeFromLabel.Text = EmployDeptName;
            // Focus moves to the To code only when the department exists; otherwise it stays here
            // with the name label showing what the lookup returned.
            if (okFlg)
            {
                this.FocusControl("EmployDeptCodeToText", sender);
            }
            else
            {
                this.FocusControl("EmployDeptCodeFromText", sender);
            }
        }
        #endregion

        #region EmployDeptCodeToText_TextChanged
        /// <summary>
        /// 利用部署（至）変更処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void EmployDeptCodeToText_TextChanged(object sender, EventArgs e)
        {
            // 利用部署コードの入力判定
            if (this.EmployDeptCodeToText.Text.Length == 0)
            {
                // An empty To code clears its name and moves focus to the acquisition/contract
                // date From box.
                this.EmployDeptCodeToLabel.Text = string.Empty;
                this.FocusControl("AcquisitionContractDateFromDate", sender);
                return;
            }

            string EmployDeptName = string.Empty;

            // 利用部署コードチェック処理
            bool okFlg = Dept.IsExists(this.CommonData, this.EmployDeptCodeToText.Text, ref EmployDeptName);
            this.EmployDeptCodeToLabel.Text = EmployDeptName;
            if (okFlg)
            {
                this.FocusControl("AcquisitionContractDateFromDate", sender);
            }
            else
            {
                // A code that is not found keeps focus on this box so it can be corrected.
                this.FocusControl("EmployDeptCodeToText", sender);
            }
        }
        #endregion

        #region checkCount
        /// <summary>
        /// CSV出力前のデータ件数チェック
        /// </summary>
        /// <returns></returns>
        private bool checkCount()
        {
            // Decides whether the CSV may be built now: it counts matching rows and asks the user
            // in the browser first when there are more than 500. With COUNT_CHECK set to "1", the
            // first row of the result is read as a DATACOUNT integer.
            string ExecuteID = ExecuteButton.ID;

            // データ件数取得区分
            searchCondition.COUNT_CHECK = "1";

            //件数取得
            DataTable dtMain = BL_FI_FA_13_S02.CsvMainSelect(this.CommonData, this.searchCondition, this.rowData);
            // The result has to have at least one row, and DATACOUNT has to hold an int, for this
            // read and cast to succeed.
            int maxCount = (int)dtMain.Rows[0]["DATACOUNT"];

            //2回通過防止
            if (PostCountHidden.Value.Equals("R"))
            {
                //フラグ削除
                PostCountHidden.Value = string.Empty;
            }
            else
            {
                //件数超過チェック
                int maxRecordCount = 500;
                // Over 500 rows the first pass does not output: it registers a confirm dialog,
                // sets PostCountHidden to "R" and returns false. If the user agrees, the script
                // clicks ExecuteButton again; that postback arrives with "R", which is cleared and
                // the limit skipped. For 1234 rows the dialog shows 1,234 from the ###,##0 format.
                if (maxCount > maxRecordCount)
                {
                    //スクリプトが未実行の場合
                    if (!Page.ClientScript.IsStartupScriptRegistered("showWarning"))
                    {
                        //文言セット（確認　実行）
                        string message = "出力対象データが***件あります。\\n出力を実行しますか？";

                        //文字列変更
                        StringBuilder script = new StringBuilder();
                        script.Append("<script type=\"text/javascript\">\n");
                        script.Append("<!--\n");

                        //メッセージエリアの文字列を引数メッセージに置き換え
                        script.Append("\tif (confirm(\"");
                        script.Append(message.Replace("***", maxCount.ToString("###,##0")));
                        script.Append("\"))\n");

                        //スクリプト実行可能
                        script.Append("\t{\n");
                        script.Append("\t\tdocument.getElementById(\"");
                        script.Append(ExecuteID);
                        script.Append("\").click();\n");
                        // If the user cancels, the script empties PostCountHidden, so the next
                        // Execute click starts a fresh count check.
                        script.Append("\t}\n\telse\n\t{\n");

                        //実行済みフラグセット（2重実行防止）
                        script.Append("\t\tdocument.getElementById(\"PostCountHidden\").value=\"\";\n");
                        script.Append("}\n");
                        script.Append("-->\n");
                        script.Append("</script>");

                        // The fixed key showWarning lets the script be registered only once per
                        // response.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showWarning", script.ToString());
                    }

                    //実行済みフラグをセット
                    PostCountHidden.Value = "R";
                    
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region ExecuteButton_Click
        /// <summary>
        /// CSV出力処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ExecuteButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            //画面からのパラメーター収納
            //項目種別
            rowData.OutputTargetType
                = this.OutputTargetTypeRadio.SelectedValue.Trim();
            //資産区分(有形固定資産)
            rowData.AssetClassTangibleFixedFlg
                = this.AssetClassTangibleFixedFlgCheck.Checked == true ? "1" : "0";
            //資産区分(無形固定資産)
            rowData.AssetClassIntangibleFixedFlg
                = this.AssetClassIntangibleFixedFlgCheck.Checked == true ? "1" : "0";
            //資産区分(繰延資産)
            rowData.AssetClassDefferdAssetFlg
                 = this.AssetClassDefferdAssetFlgCheck.Checked == true ? "1" : "0";
            //資産区分(その他)
            rowData.AssetClassOthersAssetFlg
                = this.AssetClassOthersAssetFlgCheck.Checked == true ? "1" : "0";
            //資産区分(貸与)
            rowData.AssetClassLeaseAssetFlg
                = this.AssetClassLeaseAssetFlgCheck.Checked == true ? "1" : "0";
            //資産リストNo(From)
            rowData.AssetListNoFrom
                =this.AssetListNoFromText.Text.Trim();
            //資産リストNo(To)
            rowData.AssetListNoTo
                = this.AssetListNoToText.Text.Trim();
            //利用部署コード(From)
            rowData.EmployDeptCodeFrom
                = this.EmployDeptCodeFromText.Text.Trim();
            //利用部署コード(To)
            rowData.EmployDeptCodeTo
                = this.EmployDeptCodeToText.Text.Trim();
            //取得・契約日(From)
            rowData.AcquisitionContractDateFrom
                = this.AcquisitionContractDateFromDate.Text.Trim();
            //取得・契約日(To)
            rowData.AcquisitionContractDateTo
                = this.AcquisitionContractDateToDate.Text.Trim();

            //Validate処理
            if (this.rowData.HasErrors)
            {
                // Errors recorded while the output conditions were copied into rowData stop the
                // run before Validate is called.
                this.MessageLabel.Text = this.rowData.ErrorMessage;
                this.useBind = false;
                return;
            }

            //Validate処理
            this.rowData.Validate(this.CommonData);
            // Validate with CommonData can add further errors; they are shown and the grid is not
            // rebound.
            if (this.rowData.HasErrors)
            {
                // エラーメッセージ表示
                this.setMessageLabel(this.rowData.ErrorMessage);
                useBind = false;
                return;
            }

            // keys1 carries only the target type; it is used for the key check here and later for
            // the settings update.
            IF_FI_FA_13_S02_KeyColumn keys1 = new IF_FI_FA_13_S02_KeyColumn();
            //項目種別
            keys1.OutputTargetType
                 = this.OutputTargetTypeRadio.SelectedValue.Trim();

            //キーチェック
            if (keys1.HasErrors)
            {
                this.MessageLabel.Text = keys1.ErrorMessage;
                // The selected radio option is focused through the list id, an underscore and the
                // option index, for example OutputTargetTypeRadio_0.
                this.FocusControl("OutputTargetTypeRadio_"
                                    + this.OutputTargetTypeRadio.SelectedIndex
                                    , sender);
                useBind = false;
                return;
            }

            //データ件数チェック
            if (!this.checkCount())
            {
                // checkCount returns false only on the first pass over 500 rows, after registering
                // the confirm script; the output waits for the confirmed resubmission.
                this.FocusControl("OutputTargetTypeRadio_"
                                    + this.OutputTargetTypeRadio.SelectedIndex
                                    , sender);
                useBind = false;
                return;
            }

            //CSVファイル文字列
            StringBuilder csvSb = new StringBuilder();
            //データが含まれるテーブル
            DataTable dtMain;

            // CsvMainRtn fills these: fileHeader is the CSV's first line and outPutCount the
            // number of data columns to write, while maxColumn and maxRecordCount choose the
            // messages below.
            string fileHeader = string.Empty;
            int maxRecordCount = 0;
            int maxColumn = 0;
            int outPutCount = 0;

            // データ件数取得区分
            searchCondition.COUNT_CHECK = "0";

            //件数取得
            dtMain = BL_FI_FA_13_S02.CsvMainRtn(this.CommonData, this.searchCondition, this.rowData, ref maxColumn, ref maxRecordCount, ref fileHeader, ref outPutCount);

            // A nonzero maxColumn ends the run with the no-matching-data warning, before any CSV
            // is stored or the settings are saved.
            if (maxColumn != 0)
            {
                // 出力条件に合うデータがありません。
                this.setMessageLabel(this.HtmlMessage(AllegroMessage.FI_FA_S10002, MessageLevel.Warning));
                // Focus returns to the Execute button so the user can change the conditions and
                // run again.
                this.FocusControl("ExecuteButton", sender);
                return;
            }

            int dataCnt = 0;

            //ヘッダーの設定
            csvSb.Append(fileHeader + "\n");

            //CSV出力
            if (dtMain.Rows.Count != 0)
            {
                // Only the first outPutCount columns of dtMain are written, sorted by those same
                // columns; with no rows the file holds the header line alone.
                csvSb.Append(this.makeDetailData(dtMain, outPutCount, out dataCnt));
            }

            // The CSV text goes into session state instead of this response. The frame's src then
            // makes the browser fetch it in a separate request, which the top of Page_Load
            // answers.
            Session.Add(PageID + "_AssetAdminLabelDataString", csvSb.ToString());
            downloadFrame.Attributes.Add("src", "FI_FA_13_S02.aspx?CsvDataDown=1");

            // 更新処理
            try
            {
                DataTable dtDetail = new DataTable();
                DataTable dtLabel = new DataTable();

                DateTime updateDateTime;
                // ExistsFlg and the timestamp come from setData or an earlier run on this page; an
                // empty timestamp string means no header is saved yet, so a default DateTime is
                // sent.
                string existsFlg = this.ViewState["ExistsFlg"].ToString();

                if (this.ViewState["UpdateDateTime"].ToString().Length != 0)
                {
                    updateDateTime = ((StateBagDateTime)this.ViewState["UpdateDateTime"]).ToDateTime();
                }
                else
                {
                    updateDateTime = new DateTime();
                }

                // Update saves the output conditions and returns the header table, whose first row
                // holds the new timestamp; it also fills dtDetail with the rows to rebind.
                dtLabel = BL_FI_FA_13_S02.Update(CommonData, keys1, searchCondition, rowData, updateDateTime, existsFlg, ref dtDetail);

                DataRow dr = dtLabel.Rows[0];
                this.ViewState["UpdateDateTime"] = new StateBagDateTime((DateTime)dr["PRG_UPDATE_DATETIME"]);
                // ExistsFlg becomes "1", so a later run on this page passes the stored timestamp
                // to the update.
                this.ViewState["ExistsFlg"] = "1";
                
                // 一覧表示
                setDataGridProperty(dtDetail);

                // 行位置の初期化
                useBind = true;

                // 完了メッセージ表示
                this.IsDirty = false;
                // Leaving edit mode here also turns rebinding on, so the refreshed detail rows are
                // shown.
                this.setNewControlCondition(true);
                //「Warning」が含まれる場合、警告メッセージを表示。
                if (maxRecordCount != 0)
                {
                    // A nonzero maxRecordCount from CsvMainRtn selects the warning message instead
                    // of the normal completion message.
                    this.setMessageLabel(this.HtmlMessage(AllegroMessage.FI_FA_S10003, MessageLevel.Warning));
                }
                else
                {
                    this.setMessageLabel(this.HtmlMessage(AllegroMessage.FI_FA_S00001));
                }
            }
            catch (Norrivio.Allegro.AllegroException ex)
            {
                // On a business error from the update the message is shown and the grid is not
                // rebound.
                this.setMessageLabel(ex.HtmlMessage);
                useBind = false;
            }
        }
        #endregion
     
        #region makeDetailData
        /// <summary>
        /// データCSVを作成する
        /// </summary>
        /// <param name="detailTable">出力データ</param>
        /// <param name="maxCount">項目数</param>
        /// <returns>CSVファイル文字列</returns>
        private string makeDetailData(DataTable detailTable, int maxCount, out int dataCnt)
        {
            // Builds the CSV body: the rows of detailTable sorted by its first maxCount columns,
            // writing only those columns, one line per row.
            StringBuilder csvSb = new StringBuilder();

            //フィルターを行う検索文字列を作る
            DataView detailView = new DataView(detailTable);
            string sortColumn = string.Empty;
            // The sort string joins the first maxCount column names with commas, so three columns
            // A, B and C give "A,B,C" once the last comma is cut; maxCount has to be at least 1
            // for that Substring to succeed.
            for (int i = 0; i < maxCount; i++)
            {
                sortColumn = sortColumn + detailTable.Columns[i].ColumnName + ",";
            }
            sortColumn = sortColumn.Substring(0, sortColumn.Length - 1);

            //ソートで並び直し
            detailView.Sort = sortColumn;

            // dataCnt ends equal to the number of lines written, which is detailView.Count.
            dataCnt = 0;
            //データ順にCSV作成
            for (int i = 0; i < detailView.Count; i++)
            {
                for (int j = 0; j < maxCount; j++)
                {
                    // Each cell is turned to text with ToString, so DBNull becomes an empty string
                    // before CsvValue formats it.
                    csvSb.Append(BL_FI_FA_13_S02.CsvValue(detailView[i].Row[j].ToString()));
                    // Every value, the last one included, is followed by a comma, so each line
                    // ends with a trailing comma. A value holding a comma, quote or line break is quoted.
                    csvSb.Append(",");
                }

                // Lines end with a bare line feed, as the header line does.
                csvSb.Append('\n');
                dataCnt++;
            }
            
            return(csvSb.ToString());
        }
        #endregion

        #region CloseButton_Click
        /// <summary>
        /// CloseButton_Click
        /// </summary>
        /// <param name="sender">From Object</param>
        /// <param name="e">EventArgs</param>
        private void CloseButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // セッション変数削除
            Session.Remove(PageID + "_AssetAdminLabelDataString");

            // Window を閉じる
            this.CloseWindow();
        }

        #endregion

        #endregion
    }
}
