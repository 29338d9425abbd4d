<%@ Page Language="C#" Inherits="Quaretix.InShop.ShopManager.ShopBasePage" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title><shop:GetText runat="server" TextID="ShopName" /></title>
</head>
<body>
  <%-- The category tree and menu (their links lead to shop.aspx) and the shop's files. --%>
  <h1><shop:GetText runat="server" TextID="ShopName" /></h1>
  <div id="leveltree"><shop:LevelTree runat="server" ItemsCount="true" /></div>
  <div id="levelmenu"><shop:LevelMenu runat="server" DepthLevel="1" /></div>
  <div id="files"><shop:GetFileList runat="server" Path="~/files" Filter="*.txt" /></div>
  <p><a href="shop.aspx">Obchod</a></p>
</body>
</html>
