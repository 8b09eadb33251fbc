<%@ Page Language="C#" AutoEventWireup="false" Inherits="Norrivio.Allegro.FI.FI_FA_13_S01" %>
<%@ Register TagPrefix="cc" Namespace="Norrivio.Allegro.Web.WebControls" Assembly="Norrivio.Allegro.FI" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>固定資産一覧表</title>
    <style type="text/css">.message-alert { color: red; } .message-warning { color: #c60; } th { text-align: left; }</style>
    <script type="text/javascript" src="Common.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <cc:Header id="Header1" runat="server" Text="固定資産一覧表（FI_FA_13_S01）" />
    <div><asp:Label id="MessageLabel" runat="server" /></div>
    <table>
        <tr><th>設置場所</th><td>
            <cc:CustomTextBox id="InstLocCodeFromText" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="InstLocCodeToText" />
            <cc:EncodeLabel id="InstLocNameFromLabel" runat="server" /> ～
            <cc:CustomTextBox id="InstLocCodeToText" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="DeptTypeRadioButtonList" />
            <cc:EncodeLabel id="InstLocNameToLabel" runat="server" /></td></tr>
        <tr><th>部門区分</th><td>
            <cc:CustomRadioButtonList id="DeptTypeRadioButtonList" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">計上部門</asp:ListItem>
                <asp:ListItem Value="2">使用部門</asp:ListItem>
            </cc:CustomRadioButtonList></td></tr>
        <tr><th>部門階層</th><td><cc:NumberBox id="DeptGroupCodeNumber" runat="server" AutoPostBack="true" MaxLength="2" /></td></tr>
        <tr><th>部門</th><td>
            <cc:CustomTextBox id="DeptCodeText" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="DispGroupNumber" />
            <cc:EncodeLabel id="DeptNameLabel" runat="server" /></td></tr>
        <tr><th>表示階層</th><td><cc:NumberBox id="DispGroupNumber" runat="server" MaxLength="2" /></td></tr>
        <tr><th>資産種類</th><td>
            <cc:CustomTextBox id="AssetTypeCodeText" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="AssetClassYukeiCheckBox" />
            <cc:EncodeLabel id="AssetTypeNameLable" runat="server" /></td></tr>
        <tr><th rowspan="4">資産区分</th><td>
            <cc:CustomCheckBox id="AssetClassYukeiCheckBox" runat="server" AutoPostBack="true" Text="有形固定資産" />
            分類種類 <cc:CustomTextBox id="ClassTypeCodeText1" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="ClassCodeText1" />
            <cc:EncodeLabel id="ClassTypeNameLable1" runat="server" />
            分類 <cc:CustomTextBox id="ClassCodeText1" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="AssetClassMukeiCheckBox" />
            <cc:EncodeLabel id="ClassNameLable1" runat="server" /></td></tr>
        <tr><td>
            <cc:CustomCheckBox id="AssetClassMukeiCheckBox" runat="server" AutoPostBack="true" Text="無形固定資産" />
            分類種類 <cc:CustomTextBox id="ClassTypeCodeText2" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="ClassCodeText2" />
            <cc:EncodeLabel id="ClassTypeNameLable2" runat="server" />
            分類 <cc:CustomTextBox id="ClassCodeText2" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="AssetClassKuriCheckbox" />
            <cc:EncodeLabel id="ClassNameLable2" runat="server" /></td></tr>
        <tr><td>
            <cc:CustomCheckBox id="AssetClassKuriCheckbox" runat="server" AutoPostBack="true" Text="繰延資産" />
            分類種類 <cc:CustomTextBox id="ClassTypeCodeText3" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="ClassCodeText3" />
            <cc:EncodeLabel id="ClassTypeNameLable3" runat="server" />
            分類 <cc:CustomTextBox id="ClassCodeText3" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="AssetClassSonotaCheckbox" />
            <cc:EncodeLabel id="ClassNameLable3" runat="server" /></td></tr>
        <tr><td>
            <cc:CustomCheckBox id="AssetClassSonotaCheckbox" runat="server" AutoPostBack="true" Text="その他資産" />
            分類種類 <cc:CustomTextBox id="ClassTypeCodeText4" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="ClassCodeText4" />
            <cc:EncodeLabel id="ClassTypeNameLable4" runat="server" />
            分類 <cc:CustomTextBox id="ClassCodeText4" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="AssetGrpCodeText" />
            <cc:EncodeLabel id="ClassNameLable4" runat="server" /></td></tr>
        <tr><th>資産グループ</th><td>
            <cc:CustomTextBox id="AssetGrpCodeText" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="ProjectCodeText" />
            <cc:EncodeLabel id="AssetGrpNameLabel" runat="server" /></td></tr>
        <tr><th><cc:EncodeLabel id="ProjectCodeLabel" runat="server" Text="プロジェクト" /></th><td>
            <cc:CustomTextBox id="ProjectCodeText" runat="server" AutoPostBack="true" MaxLength="23" NextControlID="AssetObjectTypeRadioButtonList" />
            <cc:EncodeLabel id="ProjectNameLabel" runat="server" /></td></tr>
        <tr><th>資産対象区分</th><td>
            <cc:CustomRadioButtonList id="AssetObjectTypeRadioButtonList" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">自社使用品</asp:ListItem>
                <asp:ListItem Value="2">貸出品</asp:ListItem>
            </cc:CustomRadioButtonList></td></tr>
    </table>
    <table>
        <tr><th>出力分類種類</th><th>表示順1</th><th>表示順2</th><th>表示順3</th></tr>
        <tr><th>有形固定資産</th>
            <td><cc:CustomTextBox id="Output1ClassTypeCodeText1" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output2ClassTypeCodeText1" /><cc:EncodeLabel id="Output1ClassTypeNameLable1" runat="server" /></td>
            <td><cc:CustomTextBox id="Output2ClassTypeCodeText1" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output3ClassTypeCodeText1" /><cc:EncodeLabel id="Output2ClassTypeNameLable1" runat="server" /></td>
            <td><cc:CustomTextBox id="Output3ClassTypeCodeText1" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output1ClassTypeCodeText2" /><cc:EncodeLabel id="Output3ClassTypeNameLable1" runat="server" /></td></tr>
        <tr><th>無形固定資産</th>
            <td><cc:CustomTextBox id="Output1ClassTypeCodeText2" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output2ClassTypeCodeText2" /><cc:EncodeLabel id="Output1ClassTypeNameLable2" runat="server" /></td>
            <td><cc:CustomTextBox id="Output2ClassTypeCodeText2" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output3ClassTypeCodeText2" /><cc:EncodeLabel id="Output2ClassTypeNameLable2" runat="server" /></td>
            <td><cc:CustomTextBox id="Output3ClassTypeCodeText2" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output1ClassTypeCodeText3" /><cc:EncodeLabel id="Output3ClassTypeNameLable2" runat="server" /></td></tr>
        <tr><th>繰延資産</th>
            <td><cc:CustomTextBox id="Output1ClassTypeCodeText3" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output2ClassTypeCodeText3" /><cc:EncodeLabel id="Output1ClassTypeNameLable3" runat="server" /></td>
            <td><cc:CustomTextBox id="Output2ClassTypeCodeText3" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output3ClassTypeCodeText3" /><cc:EncodeLabel id="Output2ClassTypeNameLable3" runat="server" /></td>
            <td><cc:CustomTextBox id="Output3ClassTypeCodeText3" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output1ClassTypeCodeText4" /><cc:EncodeLabel id="Output3ClassTypeNameLable3" runat="server" /></td></tr>
        <tr><th>その他資産</th>
            <td><cc:CustomTextBox id="Output1ClassTypeCodeText4" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output2ClassTypeCodeText4" /><cc:EncodeLabel id="Output1ClassTypeNameLable4" runat="server" /></td>
            <td><cc:CustomTextBox id="Output2ClassTypeCodeText4" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="Output3ClassTypeCodeText4" /><cc:EncodeLabel id="Output2ClassTypeNameLable4" runat="server" /></td>
            <td><cc:CustomTextBox id="Output3ClassTypeCodeText4" runat="server" AutoPostBack="true" MaxLength="10" NextControlID="PreviewButton" /><cc:EncodeLabel id="Output3ClassTypeNameLable4" runat="server" /></td></tr>
    </table>
    <div>
        <cc:EncodeLabel id="FindRecordsLabel" runat="server" />
        <cc:CustomImageButton id="PreviewButton" runat="server" AlternateText="プレビュー" />
        <cc:CustomImageButton id="PrintButton" runat="server" AlternateText="印刷" />
        <cc:CustomImageButton id="CloseButton" runat="server" AlternateText="閉じる" OnClientClick="window.close(); return false;" />
        印刷ダイアログ表示：<cc:EncodeLabel id="ShowsPrintDialogLabel" runat="server" />
    </div>
    <input type="hidden" id="postCountHidden" runat="server" />
    <%-- Report viewer for Print: the real viewer is an ActiveX control and is not rebuilt; this object only stands in for it. --%>
    <object id="arv" style="display:none"></object>
</form>
</body>
</html>
