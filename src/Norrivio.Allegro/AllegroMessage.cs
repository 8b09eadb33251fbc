/*
 * Holds the user-facing message texts: fixed ones as constants, and item-specific ones as
 * functions that add a suffix to the item name. It also turns a message into HTML tagged with its
 * level.
 */
using System.Web;

namespace Norrivio.Allegro
{
    /// <summary>
    /// メッセージレベル
    /// </summary>
    public enum MessageLevel
    {
        /// <summary>
        /// The lower-cased names of these members become CSS class suffixes in ToHtml, so renaming
        /// a member changes the class emitted.
        /// </summary>
        Information,
        Warning,
        Alert
    }

    /// <summary>
    /// メッセージ文言
    /// </summary>
    public static class AllegroMessage
    {
        /// <summary>印刷中</summary>
        public const string R00001 = "印刷中…";
        /// <summary>印刷対象データなし</summary>
        public const string R00002 = "印刷対象データがありません。";
        /// <summary>登録完了</summary>
        public const string S00001 = "登録しました。";
        /// <summary>削除完了</summary>
        public const string S00003 = "削除しました。";
        /// <summary>資産リストなし</summary>
        public const string S10028 = "資産リストが存在しません。";
        /// <summary>他ユーザー更新済み</summary>
        public const string S10029 = "他のユーザーによって更新されています。再度表示してください。";
        /// <summary>出力対象データなし</summary>
        public const string FI_FA_S10002 = "出力条件に合うデータがありません。";
        /// <summary>出力桁数超過の警告</summary>
        public const string FI_FA_S10003 = "出力桁数を超えたデータがあります。桁数で切り捨てて出力しました。";
        /// <summary>CSV出力完了</summary>
        public const string FI_FA_S00001 = "CSVファイルを出力しました。";

        /// <summary>形式エラー</summary>
        public static string S10001(string item) { return item + "の入力形式が正しくありません。"; }
        /// <summary>存在しないコード</summary>
        public static string S10002(string item) { return item + "が存在しません。"; }
        /// <summary>範囲指定エラー（開始＞終了）</summary>
        public static string S10003(string item) { return item + "の範囲指定が正しくありません。"; }
        /// <summary>重複エラー</summary>
        public static string S10004(string item) { return item + "が重複しています。"; }
        /// <summary>必須入力エラー</summary>
        public static string S10005(string item) { return item + "を入力してください。"; }

        /// <summary>
        /// メッセージをレベルを示すHTMLにする（文言はHTMLエンコードする）
        /// </summary>
        internal static string ToHtml(string text, MessageLevel level)
        {
            // Text "a<b" at Alert level gives <span class="message-alert">a&lt;b</span>. Results
            // of the item functions, such as S10005, are encoded here like any other text.
            return "<span class=\"message-" + level.ToString().ToLowerInvariant() + "\">" + HttpUtility.HtmlEncode(text) + "</span>";
        }
    }
}
