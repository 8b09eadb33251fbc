/*
 * Serves as the base for input row classes, collecting validation messages in a private list while
 * the checks run. HasErrors and ErrorMessage then report the list, the latter as each message
 * rendered at alert level and joined with <br />. The protected Check helpers skip empty input and
 * only ever add a message, so a caller can run every check and show all the failures together.
 * ClearErrors empties the list before a new round.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norrivio.Allegro
{
    /// <summary>
    /// 入力情報クラスの基底（入力エラーを保持する）
    /// </summary>
    [Serializable]
    public abstract class RowDataBase
    {
        /// <summary>
        /// The list is never replaced, and because the class is Serializable, it travels with the
        /// object.
        /// </summary>
        private readonly List<string> errors = new List<string>();

        /// <summary>エラーの有無</summary>
        public bool HasErrors
        {
            get { return this.errors.Count > 0; }
        }

        /// <summary>エラーメッセージ（HTML）</summary>
        public string ErrorMessage
        {
            get { return string.Join("<br />", this.errors.Select(m => AllegroMessage.ToHtml(m, MessageLevel.Alert))); }
        }

        /// <summary>エラーを消去する</summary>
        public void ClearErrors()
        {
            this.errors.Clear();
        }

        /// <summary>エラーを追加する</summary>
        protected void AddError(string message)
        {
            this.errors.Add(message);
        }

        /// <summary>空または整数でなければ形式エラーとし、値を返す</summary>
        protected string CheckNumber(string value, string item)
        {
            int number;
            // Only non-empty input is tested. "-3" passes, while "12a" and "3000000000" (outside
            // int range) add an error. The value is always returned unchanged.
            if (value.Length > 0 && !int.TryParse(value, out number)) this.AddError(AllegroMessage.S10001(item));
            return value;
        }

        /// <summary>両方入力されていて開始＞終了なら範囲エラーとする</summary>
        protected void CheckRange(string from, string to, string item)
        {
            // The check compares ordinally as text and runs only when both ends are given. For
            // example, from "L03" to "L01" adds the range error.
            if (from.Length > 0 && to.Length > 0 && string.CompareOrdinal(from, to) > 0) this.AddError(AllegroMessage.S10003(item));
        }

        /// <summary>入力されていて存在しなければ存在エラーとする</summary>
        protected void CheckExists(string value, Func<string, bool> exists, string item)
        {
            // exists is called only for a non-empty value, so empty input never triggers a lookup.
            if (value.Length > 0 && !exists(value)) this.AddError(AllegroMessage.S10002(item));
        }
    }
}
