<%@ Page Language="C#" AutoEventWireup="false" Inherits="Norrivio.Allegro.FI.FI_FA_13_R01" %>
<%@ Register TagPrefix="cc" Namespace="Norrivio.Allegro.Web.WebControls" Assembly="Norrivio.Allegro.FI" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>固定資産一覧表</title>
    <script type="text/javascript" src="Common.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <div><asp:Label id="MessageLabel" runat="server" /></div>
    <%-- Report viewer: the real viewer is an ActiveX control that loads DataPath; it is a device and is
         not rebuilt. This object only stands in for it, so the page and its script render as they would. --%>
    <object id="arv" style="width:100%; height:90%"></object>
    <div><cc:CustomImageButton id="CloseButton" runat="server" AlternateText="閉じる" OnClientClick="window.close(); return false;" /></div>
</form>
</body>
</html>
