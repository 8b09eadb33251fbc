<%@ Page Language="C#" AutoEventWireup="false" Inherits="Norrivio.Allegro.FI.FI_FA_13_S02" %>
<%@ Register TagPrefix="cc" Namespace="Norrivio.Allegro.Web.WebControls" Assembly="Norrivio.Allegro.FI" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>資産台帳ラベル出力設定</title>
    <style type="text/css">.message-alert { color: red; } .message-warning { color: #c60; } th { text-align: left; }</style>
    <script type="text/javascript" src="Common.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <cc:Header id="Header1" runat="server" Text="資産台帳ラベル出力設定（FI_FA_13_S02）" />
    <div><asp:Label id="MessageLabel" runat="server" /></div>
    <table>
        <tr><th>出力対象</th><td>
            <cc:CustomRadioButtonList id="OutputTargetTypeRadio" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">資産</asp:ListItem>
                <asp:ListItem Value="2">貸与資産</asp:ListItem>
            </cc:CustomRadioButtonList></td></tr>
        <tr><th>資産区分</th><td>
            <cc:CustomCheckBox id="AssetClassTangibleFixedFlgCheck" runat="server" AutoPostBack="true" Text="有形固定資産" />
            <cc:CustomCheckBox id="AssetClassIntangibleFixedFlgCheck" runat="server" AutoPostBack="true" Text="無形固定資産" />
            <cc:CustomCheckBox id="AssetClassDefferdAssetFlgCheck" runat="server" AutoPostBack="true" Text="繰延資産" />
            <cc:CustomCheckBox id="AssetClassOthersAssetFlgCheck" runat="server" AutoPostBack="true" Text="その他資産" />
            <cc:CustomCheckBox id="AssetClassLeaseAssetFlgCheck" runat="server" AutoPostBack="true" Text="貸与資産" /></td></tr>
        <tr><th>資産リストNo</th><td>
            <cc:CustomTextBox id="AssetListNoFromText" runat="server" AutoPostBack="true" MaxLength="20" />
            <cc:EncodeLabel id="AssetListNoFromLabel" runat="server" /> ～
            <cc:CustomTextBox id="AssetListNoToText" runat="server" AutoPostBack="true" MaxLength="20" />
            <cc:EncodeLabel id="AssetListNoToLabel" runat="server" /></td></tr>
        <tr><th>利用部署</th><td>
            <cc:CustomTextBox id="EmployDeptCodeFromText" runat="server" AutoPostBack="true" MaxLength="10" />
            <cc:EncodeLabel id="EmployDeptCodeFromLabel" runat="server" /> ～
            <cc:CustomTextBox id="EmployDeptCodeToText" runat="server" AutoPostBack="true" MaxLength="10" />
            <cc:EncodeLabel id="EmployDeptCodeToLabel" runat="server" /></td></tr>
        <tr><th>取得日・契約日</th><td>
            <cc:DateBox id="AcquisitionContractDateFromDate" runat="server" MaxLength="10" /> ～
            <cc:DateBox id="AcquisitionContractDateToDate" runat="server" MaxLength="10" />（yyyy/MM/dd）</td></tr>
    </table>
    <cc:ClickablePanel id="ClickablePanel1" runat="server" style="min-height:120px; border:1px solid #ccc">
        <cc:ClickableDataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateColumn HeaderText="出力順">
                    <ItemTemplate>
                        <%# Eval("OUTPUT_NO") %>
                        <input type="hidden" id="OutputTargetTypeHidden" runat="server" value='<%# Eval("OUTPUT_TARGET_TYPE") %>' />
                        <input type="hidden" id="LineNoHidden" runat="server" value='<%# Eval("LINE_NO") %>' />
                    </ItemTemplate>
                    <EditItemTemplate>
                        <cc:NumberBox id="EditOutputNoNumber" runat="server" MaxLength="3" Text='<%# Eval("OUTPUT_NO") %>' />
                        <input type="hidden" id="EditOutputTargetTypeHidden" runat="server" value='<%# Eval("OUTPUT_TARGET_TYPE") %>' />
                        <input type="hidden" id="EditLineNoHidden" runat="server" value='<%# Eval("LINE_NO") %>' />
                    </EditItemTemplate>
                </asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="出力項目">
                    <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("OUTPUT_COLUMN_NAME").ToString()) %></ItemTemplate>
                    <EditItemTemplate><cc:CustomDropDownList id="EditOutputColumnNameList" runat="server" /></EditItemTemplate>
                </asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="出力桁数">
                    <ItemTemplate><%# Eval("COLUMN_SIZE") %></ItemTemplate>
                    <EditItemTemplate><cc:NumberBox id="EditColumnSizeNumber" runat="server" MaxLength="3" Text='<%# Eval("COLUMN_SIZE") %>' /></EditItemTemplate>
                </asp:TemplateColumn>
                <asp:TemplateColumn>
                    <ItemTemplate><cc:CustomImageButton id="DeleteButton" runat="server" CommandName="Delete" AlternateText="削除" /></ItemTemplate>
                    <EditItemTemplate>
                        <cc:CustomImageButton id="UpdateButton" runat="server" CommandName="Update" AlternateText="更新" />
                        <cc:CustomImageButton id="EditDeleteButton" runat="server" CommandName="Delete" AlternateText="削除" />
                    </EditItemTemplate>
                </asp:TemplateColumn>
            </Columns>
        </cc:ClickableDataGrid>
    </cc:ClickablePanel>
    <table>
        <tr><th>出力順</th><th>出力項目</th><th>出力桁数</th><th></th></tr>
        <tr>
            <td><cc:NumberBox id="OutputNoNumber" runat="server" MaxLength="3" /></td>
            <td><cc:CustomDropDownList id="OutputColumnNameList" runat="server" /></td>
            <td><cc:NumberBox id="ColumnSizeNumber" runat="server" MaxLength="3" /></td>
            <td><cc:CustomImageButton id="RegistButton" runat="server" AlternateText="行追加" /></td>
        </tr>
    </table>
    <div>
        <cc:CustomImageButton id="ExecuteButton" runat="server" AlternateText="CSV出力" />
        <cc:CustomImageButton id="CloseButton" runat="server" AlternateText="閉じる" />
    </div>
    <input type="hidden" id="SearchRetryHidden" runat="server" />
    <input type="hidden" id="PostCountHidden" runat="server" />
    <iframe id="downloadFrame" runat="server" style="display:none"></iframe>
</form>
</body>
</html>
