/*
 * Thin subclasses of standard web controls, most of which add nothing. Three change how they
 * render: the image button adds a disabled attribute when not enabled, the label HTML-encodes its
 * text, and the text box attaches an Enter-key handler aimed at a named control.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Norrivio.Allegro.Web.WebControls
{
    /// <summary>画面ヘッダ（画面名を表示する）</summary>
    public class Header : Label { }

    /// <summary>数値入力テキストボックス</summary>
    public class NumberBox : TextBox { }

    /// <summary>日付入力テキストボックス（yyyy/MM/dd）</summary>
    public class DateBox : TextBox { }

    /// <summary>チェックボックス</summary>
    public class CustomCheckBox : CheckBox { }

    /// <summary>ラジオボタンリスト</summary>
    public class CustomRadioButtonList : RadioButtonList { }

    /// <summary>ドロップダウンリスト</summary>
    public class CustomDropDownList : DropDownList { }

    /// <summary>
    /// イメージボタン（使用不可のときは disabled 属性を出力し、押せないようにする）
    /// </summary>
    public class CustomImageButton : ImageButton
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // IsEnabled also reflects disabled parents, so a button inside a disabled container is
            // rendered disabled too.
            if (!this.IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
        }
    }

    /// <summary>
    /// 文言をHTMLエンコードして表示するラベル
    /// </summary>
    public class EncodeLabel : Label
    {
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Only the encoded Text is written, so child controls are not rendered.
            writer.Write(HttpUtility.HtmlEncode(this.Text));
        }
    }

    /// <summary>
    /// Enterキーで次のコントロールへフォーカスを移すテキストボックス
    /// </summary>
    public class CustomTextBox : TextBox
    {
        /// <summary>Enterキーで移動する先のコントロールID</summary>
        public string NextControlID
        {
            get { return (string)this.ViewState["NextControlID"] ?? string.Empty; }
            set { this.ViewState["NextControlID"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (this.NextControlID.Length > 0)
            {
                // The ID is placed inside single quotes in the script. The handler returns
                // CM_nextFocus's result, and a false return cancels the key's default action.
                writer.AddAttribute("onkeydown", "return CM_nextFocus(event, '" + this.NextControlID + "');");
            }
        }
    }
}
