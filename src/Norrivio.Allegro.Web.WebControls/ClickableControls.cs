/*
 * Server controls that turn client clicks into postback events. ClickablePanel renders an onclick
 * postback with an empty argument while AutoPostBack is set, and raises Click. ClickableDataGrid
 * gives each data row an onclick that posts the row index. RaisePostBackEvent parses that index
 * and raises ItemClick with the row's client ID prefix. While binding, the grid also stores each
 * row's PRG_UPDATE_DATETIME ticks in ViewState, so GetUpdateDateTime can read them after a
 * postback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Norrivio.Allegro.Web.WebControls
{
    /// <summary>行クリックイベントのハンドラ</summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// 行クリックイベントの引数
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(int itemIndex, string appendedIDPart)
        {
            this.ItemIndex = itemIndex;
            this.AppendedIDPart = appendedIDPart;
        }

        /// <summary>クリックされた行の位置</summary>
        public int ItemIndex { get; private set; }

        /// <summary>クリックされた行のクライアントIDの接頭部（子コントロールIDの前に付く部分）</summary>
        public string AppendedIDPart { get; private set; }
    }

    /// <summary>
    /// AutoPostBack が true の間、クリックでポストバックして Click を発生させるパネル
    /// </summary>
    public class ClickablePanel : Panel, IPostBackEventHandler
    {
        /// <summary>クリックイベント</summary>
        public event EventHandler Click;

        /// <summary>クリックでポストバックするか</summary>
        public bool AutoPostBack
        {
            // Missing ViewState means false, so the panel renders no postback until AutoPostBack
            // is set.
            get { return this.ViewState["AutoPostBack"] != null && (bool)this.ViewState["AutoPostBack"]; }
            set { this.ViewState["AutoPostBack"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (this.AutoPostBack)
            {
                writer.AddAttribute("onclick", this.Page.ClientScript.GetPostBackEventReference(this, string.Empty));
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (this.Click != null) this.Click(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// 行クリックで ItemClick を発生させ、行ごとの更新日時を保持するデータグリッド
    /// </summary>
    public class ClickableDataGrid : DataGrid, IPostBackEventHandler
    {
        /// <summary>行クリックイベント</summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>
        /// バインドした行の PRG_UPDATE_DATETIME を返す
        /// </summary>
        public DateTime GetUpdateDateTime(int itemIndex)
        {
            // Index i is the i-th data row bound, and an index outside the stored array throws.
            return new DateTime(((long[])this.ViewState["UpdateDateTimes"])[itemIndex]);
        }

        protected override void OnDataBinding(EventArgs e)
        {
            // The array is reset before each bind so that it holds only the rows of the current
            // data source.
            this.ViewState["UpdateDateTimes"] = new long[0];
            base.OnDataBinding(e);
        }

        protected override void OnItemDataBound(DataGridItemEventArgs e)
        {
            DataRowView row = e.Item.DataItem as DataRowView;
            // Header, footer and pager items have no DataRowView, so only data rows append a
            // value. This keeps array positions aligned with ItemIndex.
            if (row != null)
            {
                // ViewState holds a plain array, so for every row it is copied into a list,
                // extended and stored back.
                List<long> ticks = new List<long>((long[])this.ViewState["UpdateDateTimes"]);
                ticks.Add(((DateTime)row["PRG_UPDATE_DATETIME"]).Ticks);
                this.ViewState["UpdateDateTimes"] = ticks.ToArray();
            }
            base.OnItemDataBound(e);
        }

        protected override void OnItemCreated(DataGridItemEventArgs e)
        {
            // Negative indexes belong to header, footer and pager items, which get no click
            // handler.
            if (e.Item.ItemIndex >= 0)
            {
                // 行内の入力欄・ボタンのクリックは行クリックとしない。外側のパネルへも伝えない。
                e.Item.Attributes["onclick"] = "event.cancelBubble=true;if(!/^(INPUT|SELECT|OPTION|TEXTAREA)$/.test((event.target||event.srcElement).tagName)){"
                    + this.Page.ClientScript.GetPostBackEventReference(this, e.Item.ItemIndex.ToString()) + "}";
            }
            base.OnItemCreated(e);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int index = int.Parse(eventArgument);
            // A ClientID of "X" gives the prefix "X_". An index beyond Items gives an empty prefix
            // instead of throwing.
            string idPart = index < this.Items.Count ? this.Items[index].ClientID + "_" : string.Empty;
            if (this.ItemClick != null) this.ItemClick(this, new ItemClickEventArgs(index, idPart));
        }
    }
}
