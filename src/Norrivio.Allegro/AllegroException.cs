/*
 * Business error that carries one message. HtmlMessage renders it at Alert level through
 * AllegroMessage.ToHtml, so the text is HTML-encoded.
 */
using System;

namespace Norrivio.Allegro
{
    /// <summary>
    /// 業務エラー（メッセージを一つ持つ）
    /// </summary>
    [Serializable]
    public class AllegroException : Exception
    {
        public AllegroException(string message) : base(message) { }

        /// <summary>画面表示用のHTMLメッセージ</summary>
        public string HtmlMessage
        {
            get { return AllegroMessage.ToHtml(this.Message, MessageLevel.Alert); }
        }
    }
}
