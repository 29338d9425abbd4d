<%@ Page Language="C#" Inherits="Quaretix.InShop.ShopManager.ShopBasePage" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="<shop:GetResponseProperty runat="server" Name="Charset" />" />
  <title><shop:GetText runat="server" TextID="ShopName" /></title>
</head>
<body>
  <form id="shopform" runat="server" enctype="multipart/form-data">
    <div id="header">
      <h1><shop:GetText runat="server" TextID="ShopName" /></h1>
      <shop:LanguageSelect runat="server" />
      <p><shop:If runat="server" Parameter="Language" Value="en" SuccessResult="English version" AlternativeResult="Česká verze" /></p>
    </div>
    <div id="texts">
      <p><shop:GetText runat="server" TextID="Welcome" /></p>
      <p><shop:GetText runat="server" TextID="PricesNote" /></p>
      <p><shop:GetText runat="server" TextID="Terms" /></p>
      <p><shop:Label runat="server">Nákup bez registrace</shop:Label></p>
      <p><a href="<shop:GetProductListPageUrl runat="server" Level="2" />">Trika</a>, položek na stránce: <shop:GetPageSize runat="server" /></p>
    </div>
    <fieldset id="customer">
      <p>Země: <shop:CountrySelect runat="server" /> Měna: <shop:CurrencySelect runat="server" /></p>
      <p>Jméno: <shop:TextBox runat="server" Name="customername" DefaultText="" /></p>
      <p>Novinky e-mailem: <shop:CheckBox runat="server" Name="newsletter" DefaultChecked="true" /></p>
      <p>Poznámka: <shop:TextArea runat="server" Name="note" /></p>
      <p>Jazyk (kód): <shop:TextBox runat="server" Name="language" Action="DoChangeLanguage" /></p>
      <p>Datum doručení: <shop:DateSelect runat="server" ID="delivery" /></p>
      <p>Příloha: <shop:InputFile runat="server" ID="attachment" Name="attachment" IDFromName="true" />
        <shop:If runat="server" Parameter="state:attachment_File" Operator="notempty" SuccessResult="přijatý soubor: {value}" /></p>
      <shop:Hidden runat="server" ID="source" Name="source" Value="web" />
      <shop:Action runat="server" />
      <input type="submit" value="Odeslat" />
    </fieldset>
    <p id="request">Požadavek <shop:ServerVariables runat="server" Name="REQUEST_METHOD" />, akce
      „<shop:If runat="server" Parameter="Action" Operator="notempty" SuccessResult="{value}" AlternativeResult="žádná" />“</p>
  </form>
</body>
</html>
