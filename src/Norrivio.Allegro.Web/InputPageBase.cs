/*
 * Base class for input screens. It collects focus requests during a request and emits one focus
 * script before rendering, and it also offers helpers for dirty tracking, messages and closing the
 * window. There are two focus slots, each keeping its first request: one for screen defaults and
 * one for event handlers. The handler slot wins.
 */
using System;

namespace Norrivio.Allegro.Web
{
    /// <summary>
    /// 入力画面の基底クラス（フォーカス・メッセージ・変更フラグ・画面終了）
    /// </summary>
    public class InputPageBase : PageBase
    {
        /// <summary>
        /// These are plain fields, so focus requests last only for the current request.
        /// </summary>
        private string focusId;
        private string senderFocusId;

        /// <summary>未保存の変更の有無</summary>
        public bool IsDirty
        {
            // The flag is false until set, and keeping it in ViewState lets it survive postbacks.
            get { return this.ViewState["IsDirty"] != null && (bool)this.ViewState["IsDirty"]; }
            set { this.ViewState["IsDirty"] = value; }
        }

        /// <summary>
        /// 表示後にフォーカスを置くコントロールを指定する（最初の指定が有効）
        /// </summary>
        public void FocusControl(string clientId)
        {
            if (this.focusId == null) this.focusId = clientId;
        }

        /// <summary>
        /// イベントハンドラからフォーカスを指定する（画面既定のフォーカスより優先）
        /// </summary>
        public void FocusControl(string clientId, object sender)
        {
            if (this.senderFocusId == null) this.senderFocusId = clientId;
        }

        /// <summary>メッセージをHTMLにする</summary>
        public string HtmlMessage(string message)
        {
            return this.HtmlMessage(message, MessageLevel.Information);
        }

        /// <summary>メッセージをレベル付きのHTMLにする</summary>
        public string HtmlMessage(string message, MessageLevel level)
        {
            return AllegroMessage.ToHtml(message, level);
        }

        /// <summary>画面を閉じる</summary>
        public void CloseWindow()
        {
            // The script is registered under a fixed key, so repeated calls in one request emit it
            // only once.
            this.ClientScript.RegisterStartupScript(typeof(InputPageBase), "closeWindow",
                "<script type=\"text/javascript\">\nwindow.close();\n</script>");
        }

        /// <summary>
        /// 指定されたフォーカスをスクリプトで設定する
        /// </summary>
        protected override void OnPreRenderComplete(EventArgs e)
        {
            base.OnPreRenderComplete(e);
            // A handler's request overrides the screen default. If neither slot is set, no script
            // is registered.
            string id = this.senderFocusId ?? this.focusId;
            if (id != null)
            {
                this.ClientScript.RegisterStartupScript(typeof(InputPageBase), "focus",
                    "<script type=\"text/javascript\">\nCM_focus(\"" + id + "\");\n</script>");
            }
        }
    }
}
