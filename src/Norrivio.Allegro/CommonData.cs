using System;

namespace Norrivio.Allegro
{
    /// <summary>
    /// 画面共通情報（接続文字列・会社コード・ユーザーID）
    /// </summary>
    [Serializable]
    public class CommonData
    {
        /// <summary>データベース接続文字列</summary>
        public string ConnectionString { get; set; }

        /// <summary>会社コード</summary>
        public string CompCode { get; set; }

        /// <summary>ユーザーID</summary>
        public string UserID { get; set; }
    }
}
