/*
 * Page base class that builds the shared CommonData from Web.config on first use and reads the
 * company row once per page instance. That row's columns are exposed as typed properties. All
 * company properties read the same cached row, whose query is keyed by CommonData.CompCode.
 */
using System;
using System.Data;
using System.Web.Configuration;
using System.Web.UI;

namespace Norrivio.Allegro.Web
{
    /// <summary>
    /// 画面の基底クラス（共通情報と会社設定を提供する）
    /// </summary>
    public class PageBase : Page
    {
        private CommonData commonData;
        private DataRow company;

        /// <summary>画面共通情報（Web.config から作成）</summary>
        public CommonData CommonData
        {
            get
            {
                // Built on first use from the "Allegro" connection string and the CompCode and
                // UserID app settings, then reused for the rest of the request.
                if (this.commonData == null)
                {
                    this.commonData = new CommonData();
                    this.commonData.ConnectionString = WebConfigurationManager.ConnectionStrings["Allegro"].ConnectionString;
                    this.commonData.CompCode = WebConfigurationManager.AppSettings["CompCode"];
                    this.commonData.UserID = WebConfigurationManager.AppSettings["UserID"];
                }
                return this.commonData;
            }
        }

        /// <summary>画面ID（例 "FI_FA_13_R01"）</summary>
        public string PageID
        {
            get
            {
                Type type = this.GetType();
                // ASP.NET がページから生成するクラスを飛ばし、画面クラスの名前を返す
                while (type.Namespace == "ASP") type = type.BaseType;
                // A page compiled as class ASP.fi_fa_13_r01_aspx that derives from FI_FA_13_R01
                // yields "FI_FA_13_R01".
                return type.Name;
            }
        }

        /// <summary>会社名</summary>
        public string CompName
        {
            get { return this.Company["COMP_NAME"].ToString(); }
        }

        /// <summary>基軸通貨コード</summary>
        public string KeyCurrencyCode
        {
            get { return this.Company["KEY_CURRENCY_CODE"].ToString(); }
        }

        /// <summary>プロジェクト実施フラグ</summary>
        public bool ProjImplementFlg
        {
            // Only "1" counts as on.
            get { return this.Company["PROJ_IMPLEMENT_FLG"].ToString() == "1"; }
        }

        /// <summary>プロジェクトコード桁数</summary>
        public byte ProjectCodeLength
        {
            // Convert.ToByte throws for values above 255.
            get { return Convert.ToByte(this.Company["PROJECT_CODE_LENGTH"]); }
        }

        /// <summary>会社設定行（リクエストごとに1回読む）</summary>
        private DataRow Company
        {
            get
            {
                if (this.company == null)
                {
                    // If no company row matches, Rows[0] throws.
                    this.company = Db.Fill(this.CommonData,
                        "SELECT comp_name, key_currency_code, proj_implement_flg, project_code_length FROM company WHERE comp_code = @comp",
                        "comp", this.CommonData.CompCode).Rows[0];
                }
                return this.company;
            }
        }
    }
}
