<%@ Control Language="C#" %>
<%-- The pager's template (the Pager control of Shop/Modules): its links First, Previous, Next,
     Last and Up, filled by the Pager for the page the request shows; a disabled link shows its
     AltImg without a link. --%>
<div class="pager">
  <shop:IncludeLinkedImage runat="server" ID="First" SuccImg="~/layout/Img/first.png" AltImg="~/layout/Img/first_off.png" AlternateText="První" />
  <shop:IncludeLinkedImage runat="server" ID="Previous" SuccImg="~/layout/Img/previous.png" AltImg="~/layout/Img/previous_off.png" AlternateText="Předchozí" />
  <shop:IncludeLinkedImage runat="server" ID="Next" SuccImg="~/layout/Img/next.png" AltImg="~/layout/Img/next_off.png" AlternateText="Další" />
  <shop:IncludeLinkedImage runat="server" ID="Last" SuccImg="~/layout/Img/last.png" AltImg="~/layout/Img/last_off.png" AlternateText="Poslední" />
  <shop:IncludeLinkedImage runat="server" ID="Up" SuccImg="~/layout/Img/up.png" AlternateText="Zpět na seznam" />
</div>
