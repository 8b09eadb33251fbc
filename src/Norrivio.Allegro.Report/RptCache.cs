/*
 * When constructed, reads a report's disk-cache flag and location from its report setting row.
 * ScreenType supplies the screen kinds that form part of that setting's key.
 */
using System;
using System.Data;

namespace Norrivio.Allegro.Report
{
    /// <summary>帳票を呼び出す画面の種類</summary>
    public enum ScreenType
    {
        Search = 1
    }

    /// <summary>
    /// 帳票のディスクキャッシュ設定（帳票設定から読む）
    /// </summary>
    public class RptCache
    {
        public RptCache(string reportId, CommonData commonData)
        {
            // Settings exist per screen type, so the row with the lowest screen_type is used. If
            // the report has no row, Rows[0] throws.
            DataRow row = Db.Fill(commonData,
                "SELECT cache_to_disk, cache_to_disk_location FROM report_setting WHERE report_id = @id ORDER BY screen_type LIMIT 1",
                "id", reportId).Rows[0];
            // DataRow column names match without regard to case, so the upper-case names find the
            // selected columns. Only "1" turns caching on.
            this.CacheToDisk = row["CACHE_TO_DISK"].ToString() == "1";
            this.CacheToDiskLocation = row["CACHE_TO_DISK_LOCATION"].ToString();
        }

        /// <summary>ディスクキャッシュを使うか</summary>
        public bool CacheToDisk { get; private set; }

        /// <summary>キャッシュの作成場所</summary>
        public string CacheToDiskLocation { get; private set; }
    }
}
