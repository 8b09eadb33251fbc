/*
 * Counts the detail lines the fixed asset report would print, using the report's ancestor prefix
 * and FROM/WHERE unchanged so the count matches the report.
 */
using System;
using System.Collections.Generic;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    /// 固定資産一覧表 検索画面の業務ロジック
    /// </summary>
    public static class BL_FI_FA_13_S01
    {
        /// <summary>
        /// 帳票に出力される明細の件数（帳票と同じ条件で数える）
        /// </summary>
        public static int Select(CommonData commonData, IF_FI_FA_13_S01_SearchCondition condition)
        {
            List<object> parameters = new List<object>();
            // The display level is not applied here, as it only regroups rows.
            string sql = BL_FI_FA_13_R01.Ancestors + "SELECT COUNT(*) " + BL_FI_FA_13_R01.FromWhere(condition, parameters);
            return Convert.ToInt32(Db.Scalar(commonData, sql, parameters.ToArray()));
        }
    }
}
