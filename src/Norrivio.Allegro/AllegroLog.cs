/*
 * Appends one tab-separated line per call, holding time, level, user ID and text, to the file
 * named by the LogFile app setting.
 */
using System;
using System.Configuration;
using System.IO;

namespace Norrivio.Allegro
{
    /// <summary>
    /// ログレベル
    /// </summary>
    public enum ExceptionLevel
    {
        Error
    }

    /// <summary>
    /// ログ出力（Web.config の LogFile に追記する）
    /// </summary>
    public static class AllegroLog
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// 日時・レベル・ユーザー・文言を1行追記する
        /// </summary>
        public static void Write(CommonData commonData, ExceptionLevel level, string message)
        {
            // If LogFile holds a rooted path, it replaces the base directory, because Path.Combine
            // returns the second path when that path is rooted.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LogFile"]);
            string line = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + level + "\t" + commonData.UserID + "\t" + message + Environment.NewLine;
            // The lock serializes appends only within this app domain.
            lock (fileLock)
            {
                File.AppendAllText(path, line);
            }
        }
    }
}
