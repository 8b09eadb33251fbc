/*
 * Serves an asset report page in two requests driven by the query string. On the first request,
 * with no PrintTerm value, Page_Load registers a browser script that points the page's
 * ActiveReports viewer control back at this same page, adding PrintTerm=ReportPrint and
 * re-encoding every filter value. On the viewer's request, with PrintTerm set, it loads the filter
 * into searchCondition and fetches rows through BL_FI_FA_13_R01.Select. It then fills the report
 * header with codes and with names from the four private name helpers, runs the report and sends
 * the saved document bytes as the whole response. Errors in the select, in building the report or
 * in saving it are logged and answered with status 500 and no report body.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Norrivio.Allegro;
using Norrivio.Allegro.IF;
using Norrivio.Allegro.Web;
using Norrivio.Allegro.CM.MS;

namespace Norrivio.Allegro.FI
{
	/// <summary>
	/// 帳票出力画面
	/// </summary>
	public class FI_FA_13_R01 : PageBase
	{
        /// <summary>検索条件情報</summary>
        private IF_FI_FA_13_R01_SearchCondition searchCondition = new IF_FI_FA_13_R01_SearchCondition();

		// ----------------------------------------------------------------------
		// Webフォーム デザイナ変数定義
		// ----------------------------------------------------------------------

		protected Norrivio.Allegro.Web.WebControls.CustomImageButton CloseButton;
		/// <summary>
		/// Only the viewer branch sets this label's text; the print branch clears and replaces the
		/// whole response, so the label is never rendered there.
		/// </summary>
		protected System.Web.UI.WebControls.Label MessageLabel;

		// ----------------------------------------------------------------------
		/// <summary>
		/// ページ ロード イベント
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// PrintTerm chooses the branch: the DataPath built in the else branch carries it,
			// while the first visit to the page does not.
			string printTerm = Request.QueryString.Get("PrintTerm");
			string prevTerm = Request.QueryString.Get("PrevTerm");

			// A value of only spaces counts as absent, so "PrintTerm=%20" renders the viewer page
			// again instead of the report.
			if (printTerm != null && printTerm.Trim() != string.Empty)
			{
				// Buffering keeps all output on the server until Response.End, which is what lets
				// ClearContent and ClearHeaders below discard everything except the report bytes.
				Page.Response.Buffer = true;

                // The empty table is only a placeholder; the table returned by Select replaces it
                // and becomes the report's DataSource.
                DataTable dttFaRepMenusyutu = new DataTable();

                // Several query keys differ from the property names: DeptLevel fills
                // DeptGroupCode, DispDeptLevel fills DispGroup, AssetGroupNo fills AssetGrpCode,
                // ProjCode fills ProjectCode and ProjSrNo fills ProjectNo. Each key must be
                // present, because Trim on a missing value throws NullReferenceException outside
                // any try block. The same keys are read again in the header block and in the else
                // branch, so renaming a key means changing all three places and the URL builder.
                this.searchCondition.InstLocCodeFrom = Request.QueryString.Get("InstLocCodeFrom").Trim();      // 導入場所CD開始
                this.searchCondition.InstLocCodeTo = Request.QueryString.Get("InstLocCodeTo").Trim();          // 導入場所CD終了
                this.searchCondition.DeptType = Request.QueryString.Get("DeptType").Trim();                    // 部門区分
                this.searchCondition.DeptGroupCode = Request.QueryString.Get("DeptLevel").Trim();              // 部門階層
                this.searchCondition.DeptCode = Request.QueryString.Get("DeptCode").Trim();                    // 部門CD
                this.searchCondition.DispGroup = Request.QueryString.Get("DispDeptLevel").Trim();              // 表示階層
                this.searchCondition.AssetTypeCode = Request.QueryString.Get("AssetTypeCode").Trim();          // 資産管理属性CD
                // bool.Parse accepts "True" or "False" in any letter case, which is the form
                // bool.ToString writes into the viewer URL. Any other text throws FormatException,
                // and a missing key throws ArgumentNullException.
                this.searchCondition.AssetClassYukei = bool.Parse(Request.QueryString.Get("AssetClassTangible"));            // 資産種別-有形
                this.searchCondition.AssetClassMukei = bool.Parse(Request.QueryString.Get("AssetClassIntangible"));          // 資産種別-無形
                this.searchCondition.AssetClassKuri = bool.Parse(Request.QueryString.Get("AssetClassDeferred"));              // 資産種別-繰延
                this.searchCondition.AssetClassSonota = bool.Parse(Request.QueryString.Get("AssetClassOthers"));              // 資産種別-その他
                this.searchCondition.ClassTypeCode1 = Request.QueryString.Get("ClassTypeCodeTangible").Trim();                // 資産科目体系CD-有形
                this.searchCondition.ClassTypeCode2 = Request.QueryString.Get("ClassTypeCodeIntangible").Trim();             // 資産科目体系CD-無形
                this.searchCondition.ClassTypeCode3 = Request.QueryString.Get("ClassTypeCodeDeferred").Trim();               // 資産科目体系CD-繰延
                this.searchCondition.ClassTypeCode4 = Request.QueryString.Get("ClassTypeCodeOthers").Trim();                 // 資産科目体系CD-その他
                this.searchCondition.ClassCode1 = Request.QueryString.Get("ClassCodeTangible").Trim();                       // 科目CD-有形
                this.searchCondition.ClassCode2 = Request.QueryString.Get("ClassCodeIntangible").Trim();                    // 科目CD-無形
                this.searchCondition.ClassCode3 = Request.QueryString.Get("ClassCodeDeferred").Trim();                      // 科目CD-繰延
                this.searchCondition.ClassCode4 = Request.QueryString.Get("ClassCodeOthers").Trim();                        // 科目CD-その他
                this.searchCondition.AssetGrpCode = Request.QueryString.Get("AssetGroupNo").Trim();             // 資産グループCD
                this.searchCondition.ProjectCode = Request.QueryString.Get("ProjCode").Trim();                 // 工事番号
                this.searchCondition.ProjectNo = Request.QueryString.Get("ProjSrNo").Trim();                   // 補番
                this.searchCondition.AssetObjectType = Request.QueryString.Get("AssetObjectType").Trim();      // 資産管理区分

				// The check runs only after every field is set. On error the message is logged,
				// and Response.End stops the page, so Select and the report steps never run.
				if (this.searchCondition.HasErrors)
				{	// 画面情報の精査でエラーあり
					AllegroLog.Write(this.CommonData, ExceptionLevel.Error, this.searchCondition.ErrorMessage );
					Page.Response.End();
				}

				// If the select fails, the error is logged and the request ends here with an error
				// status and nothing written.
				try
				{
                    // Select receives the shared CommonData along with the filter; the
                    // Output*ClassTypeCode* keys are not part of the filter and only reach the
                    // report header.
                    dttFaRepMenusyutu = BL_FI_FA_13_R01.Select(base.CommonData, this.searchCondition);
				}
				catch(Exception ex)
				{
					AllegroLog.Write(this.CommonData, ExceptionLevel.Error, ex.Message);
					Page.Response.StatusCode = 500;
					Page.Response.End();
				}

				// メモリストリームインスタンス取得
				MemoryStream memStream = new MemoryStream();

				// This outer try catches failures that happen before the inner run-and-save block,
				// such as a missing Output1ClassTypeCode1 key making Trim throw at the header
				// reads. Such a failure is logged, memStream stays empty, and the response below
				// becomes status 500.
				try
				{
					// 帳票生成
					FI.rpt.FI_FA_13_R01 rptResult = new FI.rpt.FI_FA_13_R01();
                    // The report gets the same CommonData that the page uses for its lookups.
                    rptResult.CommonData = this.CommonData;
                    // The page ID is wrapped in parentheses for printing, so an ID of ABC prints
                    // as "(ABC)".
                    rptResult.ReportID = "(" + this.PageID + ")";
                    // CompName comes from the page base class.
                    rptResult.CompanyName = this.CompName;

					try
					{
						// The decimal-digit count for the key currency is passed as a string. If
						// the lookup throws for any reason, "2" is used instead, so the report
						// still prints.
						rptResult.DecimalPoint = Norrivio.Allegro.CM.MS.Cur.GetDecimalDigit(this.CommonData, this.KeyCurrencyCode);
					}
					catch
					{
						rptResult.DecimalPoint = "2";
					}

                    #region ヘッダ項目セット
                    // The header reads the query string again rather than reading searchCondition,
                    // so the printed filter and the queried filter come from the same keys by
                    // separate reads. The twelve Output keys are read only here.
                    string instLocCodeFrom = Request.QueryString.Get("InstLocCodeFrom").Trim();
                    string instLocCodeTo = Request.QueryString.Get("InstLocCodeTo").Trim();
                    string deptType = Request.QueryString.Get("DeptType").Trim();
                    string deptGroupCode = Request.QueryString.Get("DeptLevel").Trim();
                    string deptCode = Request.QueryString.Get("DeptCode").Trim();
                    string dispGroup = Request.QueryString.Get("DispDeptLevel").Trim();
                    string assetTypeCode = Request.QueryString.Get("AssetTypeCode").Trim();
                    bool assetClassYukei = bool.Parse(Request.QueryString.Get("AssetClassTangible"));
                    bool assetClassMukei = bool.Parse(Request.QueryString.Get("AssetClassIntangible"));
                    bool assetClassKuri = bool.Parse(Request.QueryString.Get("AssetClassDeferred"));
                    bool assetClassSonota = bool.Parse(Request.QueryString.Get("AssetClassOthers"));
                    string classTypeCode1 = Request.QueryString.Get("ClassTypeCodeTangible").Trim();
                    string classTypeCode2 = Request.QueryString.Get("ClassTypeCodeIntangible").Trim();
                    string classTypeCode3 = Request.QueryString.Get("ClassTypeCodeDeferred").Trim();
                    string classTypeCode4 = Request.QueryString.Get("ClassTypeCodeOthers").Trim();
                    string classCode1 = Request.QueryString.Get("ClassCodeTangible").Trim();
                    string classCode2 = Request.QueryString.Get("ClassCodeIntangible").Trim();
                    string classCode3 = Request.QueryString.Get("ClassCodeDeferred").Trim();
                    string classCode4 = Request.QueryString.Get("ClassCodeOthers").Trim();
                    string assetGrpCode = Request.QueryString.Get("AssetGroupNo").Trim();
                    string projectCode = Request.QueryString.Get("ProjCode").Trim();
                    string projectNo = Request.QueryString.Get("ProjSrNo").Trim();
                    string assetObjectType = Request.QueryString.Get("AssetObjectType").Trim();
                    string output1ClassTypeCode1 = Request.QueryString.Get("Output1ClassTypeCode1").Trim();
                    string output2ClassTypeCode1 = Request.QueryString.Get("Output2ClassTypeCode1").Trim();
                    string output3ClassTypeCode1 = Request.QueryString.Get("Output3ClassTypeCode1").Trim();
                    string output1ClassTypeCode2 = Request.QueryString.Get("Output1ClassTypeCode2").Trim();
                    string output2ClassTypeCode2 = Request.QueryString.Get("Output2ClassTypeCode2").Trim();
                    string output3ClassTypeCode2 = Request.QueryString.Get("Output3ClassTypeCode2").Trim();
                    string output1ClassTypeCode3 = Request.QueryString.Get("Output1ClassTypeCode3").Trim();
                    string output2ClassTypeCode3 = Request.QueryString.Get("Output2ClassTypeCode3").Trim();
                    string output3ClassTypeCode3 = Request.QueryString.Get("Output3ClassTypeCode3").Trim();
                    string output1ClassTypeCode4 = Request.QueryString.Get("Output1ClassTypeCode4").Trim();
                    string output2ClassTypeCode4 = Request.QueryString.Get("Output2ClassTypeCode4").Trim();
                    string output3ClassTypeCode4 = Request.QueryString.Get("Output3ClassTypeCode4").Trim();


                    // Codes are printed exactly as given, while the matching names come from
                    // lookups that yield the empty string for a blank code.
                    rptResult.InstLocCodeFrom = instLocCodeFrom;
                    rptResult.InstLocCodeTo = instLocCodeTo;

                    // A blank location code skips the lookup, so that side of the range prints
                    // with no name.
                    rptResult.InstLocNameFrom = getInstLocName(instLocCodeFrom);
                    rptResult.InstLocNameTo = getInstLocName(instLocCodeTo);

                    // Only "1" selects the first label; any other value, including an empty one,
                    // prints the second label.
                    if (deptType == "1")
                        rptResult.DeptType = "計上部門";
                    else
                        rptResult.DeptType = "使用部門";

                    // The dept level and dept code print unchanged.
                    rptResult.DeptGroupCode = deptGroupCode;
                    rptResult.DeptCode = deptCode;
                    // The "/" in this custom format is replaced by the current culture's date
                    // separator, so the text depends on the server culture.
                    string date = DateTime.Today.ToString("yyyy/MM/dd");
                    // The department name is looked up with today's date passed as the date
                    // argument.
                    rptResult.DeptName = getDeptName(deptCode, date);
                    rptResult.DispGroup = dispGroup;

                    // The code is always printed, but its name is set only when the code is not
                    // blank and the lookup finds it.
                    rptResult.AssetTypeCode = assetTypeCode;

                    // For a blank code the lookup is skipped and AssetTypeName keeps the report's
                    // own default.
                    if (assetTypeCode.Trim().Length > 0)
                    {
                        String MName = string.Empty;
                        String SName1 = string.Empty;
                        String SName2 = string.Empty;
                        String SName3 = string.Empty;

                        // Only the main name is used; the three secondary names filled by the
                        // lookup are ignored.
                        Boolean MIsExists = AssetType.IsExists(this.CommonData, assetTypeCode, ref MName, ref SName1, ref SName2, ref SName3);

                        // A code that does not exist prints with an empty name.
                        if (MIsExists)
                            rptResult.AssetTypeName = MName;
                        else
                            rptResult.AssetTypeName = string.Empty;
                    }

                    // The four asset-class flags go to the report exactly as they were parsed.
                    rptResult.AssetClassYukei = assetClassYukei;
                    rptResult.AssetClassMukei = assetClassMukei;
                    rptResult.AssetClassKuri = assetClassKuri;
                    rptResult.AssetClassSonota = assetClassSonota;

                    rptResult.ClassTypeCode1 = classTypeCode1;
                    rptResult.ClassTypeCode2 = classTypeCode2;
                    rptResult.ClassTypeCode3 = classTypeCode3;
                    rptResult.ClassTypeCode4 = classTypeCode4;

                    // The second argument is the type number that pairs with each query key: "1"
                    // tangible, "2" intangible, "3" deferred and "4" others, as the key names
                    // suffixed to ClassTypeCode show.
                    rptResult.ClassTypeName1 = getClassTypeName(classTypeCode1, "1");
                    rptResult.ClassTypeName2 = getClassTypeName(classTypeCode2, "2");
                    rptResult.ClassTypeName3 = getClassTypeName(classTypeCode3, "3");
                    rptResult.ClassTypeName4 = getClassTypeName(classTypeCode4, "4");

                    rptResult.ClassCode1 = classCode1;
                    rptResult.ClassCode2 = classCode2;
                    rptResult.ClassCode3 = classCode3;
                    rptResult.ClassCode4 = classCode4;

                    // A class name lookup needs the class type code and the type number as well as
                    // the class code. A blank class code yields an empty name without a lookup,
                    // even if the class type code is set.
                    rptResult.ClassName1 = getClassName(classTypeCode1, "1", classCode1);
                    rptResult.ClassName2 = getClassName(classTypeCode2, "2", classCode2);
                    rptResult.ClassName3 = getClassName(classTypeCode3, "3", classCode3);
                    rptResult.ClassName4 = getClassName(classTypeCode4, "4", classCode4);

                    // As with the asset type, the group name is set only for a non-blank code.
                    rptResult.AssetGrpCode = assetGrpCode;

                    if (assetGrpCode.Trim().Length > 0)
                    {
                        //AssetGroup
                        String AssetGroupName = string.Empty;

                        // Only the found flag and the returned name are used from this lookup.
                        Boolean AssetGroupIsExists = AssetGroup.IsExists(this.CommonData, assetGrpCode, ref AssetGroupName);

                        // An unknown group code prints with an empty name.
                        if (AssetGroupIsExists)
                            rptResult.AssetGrpName = AssetGroupName;
                        else
                            rptResult.AssetGrpName = string.Empty;
                    }

                    // Both project parts print as given, whether or not they are found.
                    rptResult.ProjectCode = projectCode;
                    rptResult.ProjectNo = projectNo;

                    // The name is looked up only when both the project code and the project number
                    // are non-blank; with either part blank, ProjectName keeps its default.
                    if (projectCode.Trim().Length != 0 && projectNo.Trim().Length != 0)
                    {
                        String projectName = string.Empty;
                        // The two parts are joined with a hyphen, so code "P100" and number "02"
                        // become "P100-02".
                        String inProjStr = projectCode + "-" + projectNo;

                        // ProjectCodeLength from the page base class is passed along with the
                        // joined string.
                        Boolean ProjIsExists = Norrivio.Allegro.CM.MS.Proj.IsExists(
                            this.CommonData,
                            inProjStr,
                            this.ProjectCodeLength,
                            ref projectName,
                            string.Empty);

                        // When the project is not found, ProjectName is left unset rather than
                        // cleared.
                        if (ProjIsExists)
                        {
                            rptResult.ProjectName = projectName;
                        }
                    }
                    // The flag comes from the page base class, not from the query string.
                    rptResult.ProjectImplementFlg = base.ProjImplementFlg;
                    // Only "1" selects the first label; any other value selects the second.
                    if (assetObjectType == "1")
                        rptResult.AssetObjectType = "自社使用品";
                    else
                        rptResult.AssetObjectType = "貸出品";

                    // The output class type codes are copied straight from the query string into
                    // the report.
                    rptResult.Output1ClassTypeCode1 = output1ClassTypeCode1;
                    rptResult.Output2ClassTypeCode1 = output2ClassTypeCode1;
                    rptResult.Output3ClassTypeCode1 = output3ClassTypeCode1;
                    rptResult.Output1ClassTypeCode2 = output1ClassTypeCode2;
                    rptResult.Output2ClassTypeCode2 = output2ClassTypeCode2;
                    rptResult.Output3ClassTypeCode2 = output3ClassTypeCode2;
                    rptResult.Output1ClassTypeCode3 = output1ClassTypeCode3;
                    rptResult.Output2ClassTypeCode3 = output2ClassTypeCode3;
                    rptResult.Output3ClassTypeCode3 = output3ClassTypeCode3;
                    rptResult.Output1ClassTypeCode4 = output1ClassTypeCode4;
                    rptResult.Output2ClassTypeCode4 = output2ClassTypeCode4;
                    rptResult.Output3ClassTypeCode4 = output3ClassTypeCode4;

                    // Each name is looked up with the type number taken from the key's last digit,
                    // so Output2ClassTypeCode3 is resolved with "3".
                    rptResult.Output1ClassTypeName1 = getClassTypeName(output1ClassTypeCode1, "1");
                    rptResult.Output2ClassTypeName1 = getClassTypeName(output2ClassTypeCode1, "1");
                    rptResult.Output3ClassTypeName1 = getClassTypeName(output3ClassTypeCode1, "1");
                    rptResult.Output1ClassTypeName2 = getClassTypeName(output1ClassTypeCode2, "2");
                    rptResult.Output2ClassTypeName2 = getClassTypeName(output2ClassTypeCode2, "2");
                    rptResult.Output3ClassTypeName2 = getClassTypeName(output3ClassTypeCode2, "2");
                    rptResult.Output1ClassTypeName3 = getClassTypeName(output1ClassTypeCode3, "3");
                    rptResult.Output2ClassTypeName3 = getClassTypeName(output2ClassTypeCode3, "3");
                    rptResult.Output3ClassTypeName3 = getClassTypeName(output3ClassTypeCode3, "3");
                    rptResult.Output1ClassTypeName4 = getClassTypeName(output1ClassTypeCode4, "4");
                    rptResult.Output2ClassTypeName4 = getClassTypeName(output2ClassTypeCode4, "4");
                    rptResult.Output3ClassTypeName4 = getClassTypeName(output3ClassTypeCode4, "4");

                    // レポートデータとして取得したデータテーブルをセット
                    rptResult.DataSource = dttFaRepMenusyutu;
                    #endregion

                    // ***プレビュー帳票のキャッシュ***

                    // キャッシュ使用の可否情報を取得
                    Norrivio.Allegro.Report.RptCache rptCache = new Norrivio.Allegro.Report.RptCache(this.PageID, this.CommonData);

                    // キャッシュを使用する場合、作成場所を設定
                    rptResult.Document.CacheToDisk = rptCache.CacheToDisk;

                    // The cache location is set only when disk caching is enabled for this page.
                    if (rptCache.CacheToDisk)
                    {
                        rptResult.Document.CacheToDiskLocation = rptCache.CacheToDiskLocation;
                    }

                    // ***ここまで***

					try
					{
						// Run builds the pages from DataSource and the header properties set
						// above; it has to finish before Save, because Save writes the generated
						// document.
						rptResult.Run(false);
						// The document is saved in the ActiveReports RDF format into memStream,
						// and those bytes become the body of the viewer's request.
						rptResult.Document.Save(memStream, RdfFormat.ARNet);
					}
					catch(Exception ex)
					{
						// Errors from running or saving are logged, and what Save may have written is
						// dropped, so no partial report is sent below.
						AllegroLog.Write(this.CommonData, ExceptionLevel.Error, "帳票作成エラー：" + ex.Message);
						memStream.SetLength(0);
					}
					finally
					{
						// Disposal runs whether or not Save succeeded; the bytes already copied
						// into memStream stay available for the response.
						rptResult.Document.Dispose();
                        rptResult.Dispose();
                        rptResult = null;
					}
				}
				catch(Exception ex)
				{
					// These errors are logged with the plain exception message; memStream is left
					// empty, which leads to the status 500 below.
					AllegroLog.Write(this.CommonData, ExceptionLevel.Error, ex.Message);
				}

				// Save leaves the stream position at the end, so without this Seek the Read below
				// would copy nothing.
				memStream.Seek(0, SeekOrigin.Begin);
				// On every failure path the stream is empty, so the buffer has length zero, and
				// the branch below depends on that.
				byte[] buf = new byte[memStream.Length];
				// A MemoryStream read fills the whole buffer in this single call.
				memStream.Read(buf, 0, (int)memStream.Length);
	
				// Clearing removes any page output and headers collected so far, so the body
				// carries only the report bytes.
				Page.Response.ClearContent();
				Page.Response.ClearHeaders();
				// A failed report leaves an empty buffer (which Mono's response stream refuses): the
				// viewer then gets an error status instead of an empty report.
				if (buf.Length > 0)
					Page.Response.BinaryWrite(buf);
				else
					Page.Response.StatusCode = 500;
				// Ending here sends the buffered response and stops the page, so no page markup
				// follows the binary data.
				Page.Response.End();
			}
			else
			{
				// ***レポート表示***

				// 文字列クラス作成
				StringBuilder showPrintScript = new StringBuilder();

				// スクリプト未登録の場合のみ登録
				if (!this.Page.ClientScript.IsStartupScriptRegistered("showPrint"))
				{
                    // The same query keys are read so that the print request receives the filter
                    // unchanged; a missing key throws here too.
                    string instLocCodeFrom = Request.QueryString.Get("InstLocCodeFrom").Trim();
                    string instLocCodeTo = Request.QueryString.Get("InstLocCodeTo").Trim();
                    string deptType = Request.QueryString.Get("DeptType").Trim();
                    string deptGroupCode = Request.QueryString.Get("DeptLevel").Trim();
                    string deptCode = Request.QueryString.Get("DeptCode").Trim();
                    string dispGroup = Request.QueryString.Get("DispDeptLevel").Trim();
                    string assetTypeCode = Request.QueryString.Get("AssetTypeCode").Trim();
                    bool assetClassYukei = bool.Parse(Request.QueryString.Get("AssetClassTangible"));
                    bool assetClassMukei = bool.Parse(Request.QueryString.Get("AssetClassIntangible"));
                    bool assetClassKuri = bool.Parse(Request.QueryString.Get("AssetClassDeferred"));
                    bool assetClassSonota = bool.Parse(Request.QueryString.Get("AssetClassOthers"));
                    string classTypeCode1 = Request.QueryString.Get("ClassTypeCodeTangible").Trim();
                    string classTypeCode2 = Request.QueryString.Get("ClassTypeCodeIntangible").Trim();
                    string classTypeCode3 = Request.QueryString.Get("ClassTypeCodeDeferred").Trim();
                    string classTypeCode4 = Request.QueryString.Get("ClassTypeCodeOthers").Trim();
                    string classCode1 = Request.QueryString.Get("ClassCodeTangible").Trim();
                    string classCode2 = Request.QueryString.Get("ClassCodeIntangible").Trim();
                    string classCode3 = Request.QueryString.Get("ClassCodeDeferred").Trim();
                    string classCode4 = Request.QueryString.Get("ClassCodeOthers").Trim();
                    string assetGrpCode = Request.QueryString.Get("AssetGroupNo").Trim();
                    string projectCode = Request.QueryString.Get("ProjCode").Trim();
                    string projectNo = Request.QueryString.Get("ProjSrNo").Trim();
                    string assetObjectType = Request.QueryString.Get("AssetObjectType").Trim();
                    string output1ClassTypeCode1 = Request.QueryString.Get("Output1ClassTypeCode1").Trim();
                    string output2ClassTypeCode1 = Request.QueryString.Get("Output2ClassTypeCode1").Trim();
                    string output3ClassTypeCode1 = Request.QueryString.Get("Output3ClassTypeCode1").Trim();
                    string output1ClassTypeCode2 = Request.QueryString.Get("Output1ClassTypeCode2").Trim();
                    string output2ClassTypeCode2 = Request.QueryString.Get("Output2ClassTypeCode2").Trim();
                    string output3ClassTypeCode2 = Request.QueryString.Get("Output3ClassTypeCode2").Trim();
                    string output1ClassTypeCode3 = Request.QueryString.Get("Output1ClassTypeCode3").Trim();
                    string output2ClassTypeCode3 = Request.QueryString.Get("Output2ClassTypeCode3").Trim();
                    string output3ClassTypeCode3 = Request.QueryString.Get("Output3ClassTypeCode3").Trim();
                    string output1ClassTypeCode4 = Request.QueryString.Get("Output1ClassTypeCode4").Trim();
                    string output2ClassTypeCode4 = Request.QueryString.Get("Output2ClassTypeCode4").Trim();
                    string output3ClassTypeCode4 = Request.QueryString.Get("Output3ClassTypeCode4").Trim();

					// The script is VBScript. The Sub name follows VBScript's object_event naming,
					// so it runs when the element named arv raises ControlLoaded.
					showPrintScript.Append("<script type=\"text/vbscript\">\n");
					showPrintScript.Append("<!--\n");
					showPrintScript.Append("sub arv_ControlLoaded()\n");
					// DataPath is a relative URL back to this page, which makes the viewer's fetch
					// land in the PrintTerm branch above.
					showPrintScript.Append("	Form1.arv.DataPath = \"FI_FA_13_R01.aspx?");
					// Any non-blank value would do, because the server only checks that PrintTerm
					// is present.
					showPrintScript.Append("PrintTerm");
					showPrintScript.Append("=");
					showPrintScript.Append("ReportPrint");
                    // Every value is URL-encoded so that special characters cannot split the
                    // query. For example, a code "A&B" becomes "A%26B", and spaces become "+".
                    showPrintScript.Append("&InstLocCodeFrom=");
					showPrintScript.Append(Server.UrlEncode(instLocCodeFrom));
					showPrintScript.Append("&InstLocCodeTo=");
					showPrintScript.Append(Server.UrlEncode(instLocCodeTo));
					showPrintScript.Append("&DeptType=");
					showPrintScript.Append(Server.UrlEncode(deptType));
					showPrintScript.Append("&DeptLevel=");
					showPrintScript.Append(Server.UrlEncode(deptGroupCode));
					showPrintScript.Append("&DeptCode=");
					showPrintScript.Append(Server.UrlEncode(deptCode));
					showPrintScript.Append("&DispDeptLevel=");
					showPrintScript.Append(Server.UrlEncode(dispGroup));
					showPrintScript.Append("&AssetTypeCode=");
					showPrintScript.Append(Server.UrlEncode(assetTypeCode));
					showPrintScript.Append("&AssetClassTangible=");
					// bool.ToString writes "True" or "False", which bool.Parse in the print branch
					// reads back.
					showPrintScript.Append(Server.UrlEncode(assetClassYukei.ToString()));
					showPrintScript.Append("&AssetClassIntangible=");
					showPrintScript.Append(Server.UrlEncode(assetClassMukei.ToString()));
					showPrintScript.Append("&AssetClassDeferred=");
					showPrintScript.Append(Server.UrlEncode(assetClassKuri.ToString()));
					showPrintScript.Append("&AssetClassOthers=");
					showPrintScript.Append(Server.UrlEncode(assetClassSonota.ToString()));
					showPrintScript.Append("&ClassTypeCodeTangible=");
					showPrintScript.Append(Server.UrlEncode(classTypeCode1));
					showPrintScript.Append("&ClassTypeCodeIntangible=");
					showPrintScript.Append(Server.UrlEncode(classTypeCode2));
					showPrintScript.Append("&ClassTypeCodeDeferred=");
					showPrintScript.Append(Server.UrlEncode(classTypeCode3));
					showPrintScript.Append("&ClassTypeCodeOthers=");
					showPrintScript.Append(Server.UrlEncode(classTypeCode4));
					showPrintScript.Append("&ClassCodeTangible=");
					showPrintScript.Append(Server.UrlEncode(classCode1));
					showPrintScript.Append("&ClassCodeIntangible=");
					showPrintScript.Append(Server.UrlEncode(classCode2));
					showPrintScript.Append("&ClassCodeDeferred=");
					showPrintScript.Append(Server.UrlEncode(classCode3));
					showPrintScript.Append("&ClassCodeOthers=");
					showPrintScript.Append(Server.UrlEncode(classCode4));
					showPrintScript.Append("&AssetGroupNo=");
					showPrintScript.Append(Server.UrlEncode(assetGrpCode));
					showPrintScript.Append("&ProjCode=");
					showPrintScript.Append(Server.UrlEncode(projectCode));
					showPrintScript.Append("&ProjSrNo=");
					showPrintScript.Append(Server.UrlEncode(projectNo));
					showPrintScript.Append("&AssetObjectType=");
					showPrintScript.Append(Server.UrlEncode(assetObjectType));
					// The output class type codes are carried only so that the print request can
					// fill the header.
					showPrintScript.Append("&Output1ClassTypeCode1=");
					showPrintScript.Append(Server.UrlEncode(output1ClassTypeCode1));
					showPrintScript.Append("&Output2ClassTypeCode1=");
					showPrintScript.Append(Server.UrlEncode(output2ClassTypeCode1));
					showPrintScript.Append("&Output3ClassTypeCode1=");
					showPrintScript.Append(Server.UrlEncode(output3ClassTypeCode1));
					showPrintScript.Append("&Output1ClassTypeCode2=");
					showPrintScript.Append(Server.UrlEncode(output1ClassTypeCode2));
					showPrintScript.Append("&Output2ClassTypeCode2=");
					showPrintScript.Append(Server.UrlEncode(output2ClassTypeCode2));
					showPrintScript.Append("&Output3ClassTypeCode2=");
					showPrintScript.Append(Server.UrlEncode(output3ClassTypeCode2));
					showPrintScript.Append("&Output1ClassTypeCode3=");
					showPrintScript.Append(Server.UrlEncode(output1ClassTypeCode3));
					showPrintScript.Append("&Output2ClassTypeCode3=");
					showPrintScript.Append(Server.UrlEncode(output2ClassTypeCode3));
					showPrintScript.Append("&Output3ClassTypeCode3=");
					showPrintScript.Append(Server.UrlEncode(output3ClassTypeCode3));
					showPrintScript.Append("&Output1ClassTypeCode4=");
					showPrintScript.Append(Server.UrlEncode(output1ClassTypeCode4));
					showPrintScript.Append("&Output2ClassTypeCode4=");
					showPrintScript.Append(Server.UrlEncode(output2ClassTypeCode4));
					showPrintScript.Append("&Output3ClassTypeCode4=");
					showPrintScript.Append(Server.UrlEncode(output3ClassTypeCode4));

					// This closes the DataPath string literal that was opened before the page
					// name.
					showPrintScript.Append("\"\n");
					// The cursor shows as busy while the viewer fetches the report.
					showPrintScript.Append("	document.body.style.cursor=\"wait\"\n");
					showPrintScript.Append("	Form1.arv.Zoom=-2\n");
					showPrintScript.Append("end sub\n");
					showPrintScript.Append("-->\n");
					showPrintScript.Append("</script>");

					// The key "showPrint" and the guard above keep the script from being
					// registered twice on the same page.
					this.Page.ClientScript.RegisterStartupScript(
						this.GetType(),
						"showPrint",
						showPrintScript.ToString());
				}

				// The label shows a fixed message next to the viewer while the report loads.
				MessageLabel.Text = AllegroMessage.R00001;
			}
        }

        /// <summary>
        /// 資産科目体系名取得処理
        /// </summary>
        /// <param name="classTypeCode">資産科目体系CD</param>
        /// <param name="classType">資産科目体系種別</param>
        /// <returns>資産科目体系名</returns>
        /// <remarks>
        /// <br>Note       : 資産科目体系名取得処理</br>
        /// </remarks>
        private string getClassTypeName(string classTypeCode, string classType)
        {
            // The two secondary names are out parameters the lookup requires; only _mName is
            // returned.
            string _mName = string.Empty;
            string _sName1 = string.Empty;
            string _sName2 = string.Empty;

            // A blank code returns the empty string without a lookup. Callers pass trimmed query
            // values, which are never null here.
            if (classTypeCode.Trim().Length > 0)
            {
                // classType is the type number "1" to "4", while classTypeCode is the code being
                // resolved.
                bool _mIsExists = ClassType.IsExists(base.CommonData,
                                                    classType, classTypeCode, ref _mName, ref _sName1, ref _sName2);
                if (_mIsExists)
                    return _mName;
            }
           
            // The result is whatever the lookup wrote into _mName, which starts out empty.
            return _mName;
        }

        /// <summary>
        /// 科目名取得処理
        /// </summary>
        /// <param name="classTypeCode">資産科目体系CD</param>
        /// <param name="classType">資産科目体系種別</param>
        /// <param name="classCode">科目CD</param>
        /// <returns>科目名</returns>
        /// <remarks>
        /// <br>Note       : 科目名取得処理</br>
        /// </remarks>
        private string getClassName(string classTypeCode, string classType, string classCode)
        {
            // The kana name is required by the lookup signature but is not returned.
            string _name = string.Empty;
            string _kanaName = string.Empty;

            // Only the class code decides whether a lookup happens; the class type code is passed
            // through even when it is blank.
            if (classCode.Trim().Length > 0)
            {
                // The lookup takes the type number, the class type code and the class code
                // together.
                bool _mIsExists = Class.IsExists(base.CommonData,
                classType, classTypeCode, classCode, ref _name, ref _kanaName);

                if (_mIsExists)
                    return _name;
            }
            
            // Returns the name the lookup wrote, or the empty string when there was no lookup.
            return _name;
        }

        /// <summary>
        /// 部門名取得処理
        /// </summary>
        /// <param name="deptCode">部門code</param>
        /// <param name="deptDate">date</param>
        /// <returns>部門名</returns>
        /// <remarks>
        /// <br>Note       : 部門名取得処理</br>
        /// </remarks>
        private string getDeptName(string deptCode, string deptDate)
        {
            // The name starts out empty, so a blank code returns the empty string.
            string _name = string.Empty;

            // A whitespace-only code is treated the same as an empty one and skips the lookup.
            if (deptCode.Trim().Length > 0)
            {
                // The date is passed as the formatted string built in Page_Load, not as a
                // DateTime.
                bool _mIsExists = Norrivio.Allegro.CM.MS.Dept.IsExists(base.CommonData, deptCode, ref _name, deptDate);
                if (_mIsExists)
                    return _name;
            }
            
            return _name;
        }

        /// <summary>
        /// 導入場所名取得処理
        /// </summary>
        /// <param name="instLocCode">導入場所code</param>
        /// <returns>導入場所名</returns>
        /// <remarks>
        /// <br>Note       : 導入場所名取得処理</br>
        /// </remarks>
        private string getInstLocName(string instLocCode)
        {
            // The name starts out empty, so a blank code returns the empty string.
            string _name = string.Empty;

            // A whitespace-only code is treated the same as an empty one and skips the lookup.
            if (instLocCode.Trim().Length > 0)
            {
                // Only the found flag and the returned name are used from this lookup.
                bool _instLocIsExists = InstLoc.IsExists(base.CommonData, instLocCode, ref _name);

                if (_instLocIsExists)
                    return _name;
            }
           
            return _name;
        }

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// デザイナでのサポートに必要な呼び出しです。
			//
			InitializeComponent();
			// The Load handler is attached before the base class initializes, so Page_Load is
			// already wired when the Load event fires.
			base.OnInit(e);
		}

		/// <summary>
		/// デザイナのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
    }

}
