<%@ Page Language="C#" Inherits="Quaretix.InShop.ShopManager.ShopBasePage" %>
<script runat="server">
  // A product detail (action doviewproductdetail) shows its product in place of the list.
  protected override void OnLoad(EventArgs e)
  {
    bool detail = string.Equals(ShopManager.ActualAction, "doviewproductdetail", StringComparison.OrdinalIgnoreCase);
    productlist.Visible = !detail;
    productdetail.Visible = detail;
    base.OnLoad(e);
  }
</script>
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
    <div id="catalogue">
      <div id="categories"><shop:LevelBasicTree runat="server" /></div>
      <div id="products">
        <shop:GetProductList runat="server" ID="productlist">
          <ItemTemplate><div class="product"><shop:GetProductItem runat="server" /></div></ItemTemplate>
          <FooterTemplate><shop:Pager runat="server" /></FooterTemplate>
        </shop:GetProductList>
        <shop:GetProduct runat="server" ID="productdetail">
          <ItemTemplate>
            <div class="productdetail"><shop:GetProductItem runat="server" /></div>
            <div>Podobné produkty v barvách: <shop:GetParamSearchValuesForCoupledProducts runat="server" ParamID="1" Type="alternative" /></div>
          </ItemTemplate>
          <FooterTemplate><shop:Pager runat="server" /></FooterTemplate>
        </shop:GetProduct>
      </div>
      <div id="parameters">
        <div>Barva: <shop:GetParamSearchValues runat="server" ParamID="1" /></div>
        <div>Materiál v této kategorii: <shop:GetParamSearchValues runat="server" ParamID="2" ParamSearchEnabled="true" /></div>
        <div>Velikost: <shop:GetParamSearchValues runat="server" ParamID="3" /> podle abecedy: <shop:GetParamSearchValues runat="server" ParamID="3" Ordering="Name" /></div>
        <p><a href="catalogue.aspx">Kategorie a soubory ke stažení</a></p>
      </div>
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
