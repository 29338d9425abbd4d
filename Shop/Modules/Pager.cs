/*
 * Builds the paging links of a shop collection from a loaded .ascx template. During Init it
 * resolves the template through the shop manager, instantiates it into a LayoutContainer and calls
 * AddLinks. AddLinks finds the enclosing collection provider and the First, Previous, Next, Last
 * and Up image links by ID. It then either disables each link or gives it a URL, using one of
 * three forms: item-by-item product detail URLs, friendly level URLs for plain level paging, or
 * the current URL plus a query string. The shop manager comes from SM, and the current page is
 * held in the page field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.ComponentModel;
using Quaretix.InShop.Modules;
using Quaretix.InShop.Misc;

namespace Quaretix.InShop.Modules
{
    using System.Collections;
    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.ShopManager;

    public class Pager : WebControl, INamingContainer
    {
        /// <summary>
        /// Holds the template's controls and is replaced each time CreateChildControls runs.
        /// </summary>
        private LayoutContainer container;

        /// <summary>
        /// AddLinks fills these five fields from the template. Any field whose ID is missing from
        /// the template stays null, and AddLinks skips that link.
        /// </summary>
        protected IncludeLinkedImage First;
        protected IncludeLinkedImage Previous;
        protected IncludeLinkedImage Next;
        protected IncludeLinkedImage Last;
        protected IncludeLinkedImage Up;

        /// <summary>
        /// Set in OnInit or CreateChildControls from the current handler. PageIdx and
        /// GetParentCollPageIdx cast it to IInShopBasePage.
        /// </summary>
        Page page;


        /// <summary>
        /// Starts as a bare file name. CreateChildControls writes the resolved path back into it
        /// through TemplatePath.
        /// </summary>
        private string _templatePath = "Pager.ascx";

        /// <summary>
        /// Added after an ampersand to the end of every link AddLinks builds, exactly as given.
        /// </summary>
        private string _ParamsToUrl = string.Empty;

        public Pager()
        {
        }



        private Quaretix.InShop.ShopManager.ShopManager _SM;
        public Quaretix.InShop.ShopManager.ShopManager SM
        {
            get
            {
                // Resolved once and cached. A Page handler must implement IInShopBasePage, because
                // the as-cast result is dereferenced. Any handler that is not a Page gets a new
                // ShopManager instead.
                if (this._SM == null)
                {
                    var handler = HttpContext.Current.Handler;
                    if (handler is Page)
                    {
                        this._SM = (handler as IInShopBasePage).ShopManager;
                    }
                    else
                    {
                        this._SM = new Quaretix.InShop.ShopManager.ShopManager();
                    }

                }


                return this._SM;
            }

        }


        #region ITemplatedTagProvider Members
        [Bindable(true),
        Category("Appearance"),
        DefaultValue("Pager.ascx")]
        public string TemplatePath
        {
            get { return _templatePath; }
            set { _templatePath = value; }
        }

        ITemplate layout;
        /// <summary>
        /// Markup may set this template, but CreateChildControls replaces it whenever the resolved
        /// template file exists.
        /// </summary>
        [TemplateContainer(typeof(LayoutContainer))]
        public ITemplate Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        public override ControlCollection Controls
        {
            get
            {
                // Reading Controls first builds the children, so outside code never sees an empty
                // collection before the template is loaded.
                EnsureChildControls();

                return base.Controls;
            }
        }
        #endregion

        /// <summary>
        /// AddLinks treats this value as the last page: Next and Last are disabled when PageIdx
        /// equals it.
        /// </summary>
        public int PageCount
        {
            get
            {
                return SM.ActualCollectionPageCount;
            }
        }

        /// <summary>
        /// The index is 1-based, so 1 disables First and Previous. It is read through the page
        /// field, while PageCount is read through SM.
        /// </summary>
        public int PageIdx
        {
            get
            {
                return ((IInShopBasePage)page).ShopManager.ActualCollectionPageIndex;
            }
        }

        #region Container rendering overrides
        /// <summary>
        /// Left empty, together with RenderEndTag, so the pager renders only the template's
        /// content.
        /// </summary>
        public override void RenderBeginTag(System.Web.UI.HtmlTextWriter writer)
        {

        }

        public override void RenderEndTag(System.Web.UI.HtmlTextWriter writer)
        {

        }
        #endregion
        
        #region ParamsToUrl

        public string ParamsToUrl
        {
            get { return _ParamsToUrl; }
            set { _ParamsToUrl = value; }
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // The children are built during Init, so the link URLs are set before the page's later
            // phases run.
            page = HttpContext.Current.CurrentHandler as Page;

            EnsureChildControls();

            base.OnInit(e);
        }

        protected override void CreateChildControls()
        {
            // The page can still be null here, because touching Controls before OnInit starts this
            // method through EnsureChildControls.
            if (page == null)
                page = HttpContext.Current.CurrentHandler as Page;

            // Drops any earlier children so that a rebuild does not duplicate the template.
            Controls.Clear();

            container = new LayoutContainer();

            // Asks the manager for the shared-position path under the active template set. After
            // this line TemplatePath holds the resolved path.
            TemplatePath = SM.GetTemplatePath(TemplatePath, GlobalConstants.TemplatePosition.Shared, SM.ActualTemplateSetDirectory);
            // The template is loaded only when the mapped file exists; otherwise Layout keeps
            // whatever markup gave it, which may be null.
            if (File.Exists(page.Server.MapPath(TemplatePath)))
                Layout = page.LoadTemplate(TemplatePath);            

            // With no template the pager gets no children, and since its own tags are empty it
            // renders nothing.
            if (Layout != null)
            {
                Layout.InstantiateIn(container);

                Controls.Add(container);

                // Must come after InstantiateIn, because AddLinks looks inside the container for
                // the template's link controls.
                AddLinks(container);
            }
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // Builds the children if Init did not already do so.
            EnsureChildControls();

            base.Render(writer);
        }


        
        #region Helpers

        /// <summary>
        /// Searches depth-first in pre-order. It checks the start control itself, then each child's
        /// ID before descending into that child, and returns the first match or null.
        /// </summary>
        private Control FindControlRecursiveDown(Control container, string id)
        {
            if (container.ID == id)
                return container;

            foreach (Control ctrl in container.Controls)
            {
                if (ctrl.ID == id)
                    return ctrl;
                if ((ctrl).HasControls())
                {
                    Control returnCntrl = FindControlRecursiveDown(ctrl, id);
                    if (returnCntrl != null)
                        if (returnCntrl.ID == id)
                            return returnCntrl;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks up the Parent chain starting with ctrl itself. IsSubclassOf does not match the
        /// exact RequestedBaseType, only types derived from it. If no ancestor matches, the walk
        /// reaches a null Parent and throws.
        /// </summary>
        protected Control FindControlRecursiveUp(Control ctrl, Type RequestedBaseType)
        {
            Control returnCntrl = null;
            if (ctrl.GetType().IsSubclassOf(RequestedBaseType))
                return ctrl;
            else
            {
                returnCntrl = FindControlRecursiveUp(ctrl.Parent, RequestedBaseType);
                return returnCntrl;
            }

        }
        #endregion
        /// <summary>
        /// Tries a friendly URL for the level first and falls back to a plain action URL of the
        /// shop page, which names the level, when no manager exists, creation fails or the result
        /// is empty.
        /// </summary>
        public static string CreateFriendlyUrl(ShopManager SM, Level level, string action, Hashtable parameters)
        {
            // Stays empty, or is set to null on failure, unless the friendly URL manager produces
            // a URL.
            string s = string.Empty;
            
            IFriendlyURLManager fm = FriendlyURLManagerAccessor.Current;
            if (fm != null)
            {
                bool forceUseAlias = true; //Paging should always contain friendly URL.

                // When the call returns false, any out value it gave is discarded.
                if (!fm.CreateFriendlyURLForObject(level, forceUseAlias, parameters, null, SM.Infrastructure, true, out s))
                {
                    s = null;
                }
            }

            // The fallback writes the level key into the caller's own table before building the
            // action URL.
            if (string.IsNullOrEmpty(s))
            {
                // The shop page's link names the level in its query (a friendly URL in its path).
                if (level != null)
                    parameters["level"] = level.PrimaryKey;
                UrlBuilder u = new UrlBuilder(action, parameters, true);
                s = u.Url;
            }

            return s;
        }

        public static string CreateFriendlyUrl(ShopManager SM, SelectedProduct product, string action, Hashtable parameters)
        {
            // Same flow as the level overload, except that a friendly URL is tried only when both
            // the product and SM are given, and the fallback adds no level key.
            string s = string.Empty;

            IFriendlyURLManager fm = FriendlyURLManagerAccessor.Current;
            if (fm != null)
            {
                if (product != null && SM != null)
                {
                    bool forceUseAlias = true; //Paging should always contain friendly URL.

                    // Builds the friendly URL from the product's Product, not from the
                    // SelectedProduct wrapper.
                    if (!fm.CreateFriendlyURLForObject(product.Product, forceUseAlias, parameters, null, SM.Infrastructure, true, out s))
                    {
                        s = null;
                    }
                }
            }

            if (string.IsNullOrEmpty(s))
            {
                // The product fallback uses the action and parameters exactly as passed.
                UrlBuilder u = new UrlBuilder(action, parameters, true);
                s = u.Url;
            }

            return s;
        }

        /// <summary>
        /// Adds links to the basic collection navigation
        /// </summary>
        /// <param name="container"></param>
        private void AddLinks(Control container)
        {
            // The pager must sit inside a control derived from InShopBaseCollectionTagProvider;
            // otherwise the upward search throws.
            InShopBaseCollectionTagProvider ITP = (InShopBaseCollectionTagProvider)FindControlRecursiveUp(this, typeof(InShopBaseCollectionTagProvider));

            string action       = ITP.CollectionAction;     // action of nested collection
            string parentAction = ITP.ParentCollectionAction; // action of the previous collection, whose FO serves as a parameter of this collection

            // A control that has one of these IDs but is not an IncludeLinkedImage makes the cast
            // throw InvalidCastException.
            First       = (IncludeLinkedImage)FindControlRecursiveDown(container, "First");
            Previous    = (IncludeLinkedImage)FindControlRecursiveDown(container, "Previous");
            Next        = (IncludeLinkedImage)FindControlRecursiveDown(container, "Next");
            Last        = (IncludeLinkedImage)FindControlRecursiveDown(container, "Last");
            Up          = (IncludeLinkedImage)FindControlRecursiveDown(container , "Up");

            string templateRetLink = string.Empty;
            string actionRetLink = string.Empty;            
            // Template takes precedence over ViewType, so at most one of the two is carried into
            // the links. For example, Template "a b" becomes "&template=a+b".
            if (HttpContext.Current.Request.QueryString["Template"] != null)
                templateRetLink = "&template=" + HttpUtility.UrlEncode(HttpContext.Current.Request.QueryString["Template"]);
            else if (HttpContext.Current.Request.QueryString["ViewType"] != null)
                actionRetLink = "&viewtype=" + HttpUtility.UrlEncode(HttpContext.Current.Request.QueryString["ViewType"]);

            // The current absolute URL with its query removed, which the plain links and the plain
            // Up link use as their base.
            string s = CleanUrl();
            string paramsStr = string.Empty;
            
            // For example, ParamsToUrl "x=1" becomes "&x=1" at the end of each link.
            if (!string.IsNullOrEmpty(this._ParamsToUrl))
                paramsStr = "&" + this._ParamsToUrl;

            // May rewrite action: dochangelevel with active search filters becomes dosearch, so
            // the plain links use the search action.
            bool isLevelPaging = IsLevelPaging(SM, ref action);

            // In product detail mode each page is one product. PageIdx is that product's 1-based
            // position and itemIdx is its 0-based position.
            bool isDoViewProductDetail = action.ToLower() == "doviewproductdetail";
            // The same table serves all five links, and no copy is made here. Each branch sets
            // pageindex or itemIdx before it builds a link.
            Hashtable parametersTable = SM.BasicSearchQueryForListing; //Do not need clone, because CreateFriendlyUrl makes a clone if it needs. 
            // A product detail's links keep the list's ordering too: the item index counts in the
            // ordered list.
            if (isDoViewProductDetail)
                foreach (Hashtable ordering in new Hashtable[] { SM.OrderingQueryString, SM.OrderingTypeQueryString })
                    foreach (object key in ordering.Keys)
                        parametersTable[key] = ordering[key];

            if (First != null)
            {
                // Page 1 gets the disabled state and the alternate image.
                if (PageIdx != 1)
                {
                    if (isDoViewProductDetail)
                    {
                        // The products are taken from the collection registered under the
                        // "getproduct" identity. If it is missing, the link keeps its current URL.
                        string getCollIdentity = SM.GetCollectionIdentity("getproduct");
                        SelectedProductCollection productCollection = SM.GetCollectionByKey(getCollIdentity) as SelectedProductCollection;
                        if (productCollection != null)
                        {
                            // The first link always points to the product at position 0, with
                            // itemIdx 0.
                            int productIndex = 0;
                            parametersTable["itemIdx"] = 0;
                            First.NavigateUrl = CreateFriendlyUrl(SM, productCollection[productIndex], "doviewproductdetail", parametersTable);
                            First.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(First.SuccImg);
                        }
                    }
                    else if (!isLevelPaging)
                    {
                        // Produces the cleaned URL, then "?action=" and the action, the search,
                        // ordering and ordering-type strings, "&pageindex=1", then the template or
                        // viewtype part and ParamsToUrl.
                        First.NavigateUrl = s + "?action=" + action + SM.BasicSearchQueryForListingAsString + SM.OrderingQueryStringAsString + SM.OrderingTypeQueryStringAsString + "&pageindex=1" + templateRetLink + actionRetLink + paramsStr;
                    }
                    else
                    {
                        // Level paging puts the page and ordering keys into the table and builds a
                        // friendly URL for the selected level with dochangelevel. The template,
                        // viewtype and extra parameters are appended after that URL.
                        parametersTable["pageindex"] = 1;

                        // These loops read _SM directly, which works because SM was already read
                        // earlier in this method. Every key must be a string, or the cast throws.
                        if (_SM.OrderingQueryString != null)
                        {
                            foreach (object key in _SM.OrderingQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingQueryString[key];
                            }
                        }

                        if (_SM.OrderingTypeQueryString != null)
                        {
                            foreach (object key in _SM.OrderingTypeQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingTypeQueryString[key];
                            }
                        }



                        First.NavigateUrl = CreateFriendlyUrl(SM, SM.SelectedLevel, "dochangelevel", parametersTable) + templateRetLink + actionRetLink + paramsStr;
                    }
                    // Runs after all three branches, so an enabled First always shows its normal
                    // image.
                    First.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(First.SuccImg);
                }
                else
                {
                    // The disabled state sets Disabled and UseAlt and shows the alternate image.
                    First.Disabled = true;
                    First.UseAlt = true;
                    First.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(First.AltImg);
                }
            }


            if (Previous != null)
            {
                if (PageIdx != 1) // if current page is 1, we disable the Previous control, otherwise we let it work
                {
                    if (isDoViewProductDetail)
                    {
                        string getCollIdentity = SM.GetCollectionIdentity("getproduct");
                        SelectedProductCollection productCollection = SM.GetCollectionByKey(getCollIdentity) as SelectedProductCollection;
                        if (productCollection != null)
                        {
                            // Inside this branch PageIdx is above 1, so the result is PageIdx - 1.
                            // For example, PageIdx 5 gives position 4, product index 3 and itemIdx
                            // 3.
                            int productPageIndex = PageIdx != 1 ? PageIdx - 1 : 1;
                            int productIndex = productPageIndex - 1;
                            parametersTable["itemIdx"] = productPageIndex - 1;
                            Previous.NavigateUrl = CreateFriendlyUrl(SM, productCollection[productIndex], "doviewproductdetail", parametersTable);
                            Previous.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Previous.SuccImg);
                        }
                    }
                    else if (!isLevelPaging)
                    {


                        // For example, PageIdx 5 gives "&pageindex=4".
                        Previous.NavigateUrl = s + "?action=" + action + SM.BasicSearchQueryForListingAsString + SM.OrderingQueryStringAsString + SM.OrderingTypeQueryStringAsString + "&pageindex=" + Convert.ToString(PageIdx != 1 ? PageIdx - 1 : 1) + templateRetLink + actionRetLink + paramsStr;
                        Previous.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Previous.SuccImg);
                    }
                    else
                    {
                        // Copies in the ordering keys before pageindex is set, the same as in the
                        // First link's level branch.
                        if (_SM.OrderingQueryString != null)
                        {
                            foreach (object key in _SM.OrderingQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingQueryString[key];
                            }
                        }

                        if (_SM.OrderingTypeQueryString != null)
                        {
                            foreach (object key in _SM.OrderingTypeQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingTypeQueryString[key];
                            }
                        }




                        // For example, PageIdx 5 gives pageindex 4.
                        parametersTable["pageindex"] = PageIdx != 1 ? PageIdx - 1 : 1;


                        Previous.NavigateUrl = CreateFriendlyUrl(SM, SM.SelectedLevel, "dochangelevel", parametersTable) + templateRetLink + actionRetLink + paramsStr;
                    }
                }
                else
                {
                    Previous.Disabled = true;
                    Previous.UseAlt = true;
                    Previous.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Previous.AltImg); ;
                }
            }


            if (Next != null)
            {
                if (PageIdx != PageCount) // if current page is the last one, we disable the Next control, otherwise we let it work
                {
                    if (isDoViewProductDetail)
                    {
                        string getCollIdentity = SM.GetCollectionIdentity("getproduct");
                        SelectedProductCollection productCollection = SM.GetCollectionByKey(getCollIdentity) as SelectedProductCollection;
                        if (productCollection != null)
                        {
                            // Inside this branch PageIdx differs from PageCount, so the result is
                            // PageIdx + 1. For example, PageIdx 3 with PageCount 10 gives position
                            // 4, product index 3 and itemIdx 3.
                            int productPageIndex = PageIdx != PageCount ? PageIdx + 1 : PageCount;
                            int productIndex = productPageIndex - 1;
                            parametersTable["itemIdx"] = productPageIndex - 1;
                            Next.NavigateUrl = CreateFriendlyUrl(SM, productCollection[productIndex], "doviewproductdetail", parametersTable);
                            Next.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Next.SuccImg);
                        }
                    }
                    else if (!isLevelPaging)
                    {
                        // For example, PageIdx 3 gives "&pageindex=4".
                        Next.NavigateUrl = s + "?action=" + action + SM.BasicSearchQueryForListingAsString + SM.OrderingQueryStringAsString + SM.OrderingTypeQueryStringAsString + "&pageindex=" + Convert.ToString(PageIdx != PageCount ? PageIdx + 1 : PageCount) + templateRetLink + actionRetLink + paramsStr;
                        Next.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Next.SuccImg);
                    }
                    else
                    {

                        if (_SM.OrderingQueryString != null)
                        {
                            foreach (object key in _SM.OrderingQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingQueryString[key];
                            }
                        }

                        if (_SM.OrderingTypeQueryString != null)
                        {
                            foreach (object key in _SM.OrderingTypeQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingTypeQueryString[key];
                            }
                        }




                        // For example, PageIdx 3 with PageCount 10 gives pageindex 4.
                        parametersTable["pageindex"] = PageIdx != PageCount ? PageIdx + 1 : PageCount;


                        Next.NavigateUrl = CreateFriendlyUrl(SM, SM.SelectedLevel, "dochangelevel", parametersTable) + templateRetLink + actionRetLink + paramsStr;
                    }
                }
                else
                {
                    Next.Disabled = true;
                    Next.UseAlt = true;
                    Next.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Next.AltImg);
                }
            }


            if (Last != null)
            {
                if (PageIdx != PageCount) // if current page is the last one, we disable the Last control, otherwise we let it work
                {
                    if (isDoViewProductDetail)
                    {
                        string getCollIdentity = SM.GetCollectionIdentity("getproduct");
                        SelectedProductCollection productCollection = SM.GetCollectionByKey(getCollIdentity) as SelectedProductCollection;
                        if (productCollection != null)
                        {
                            // The last product's position is PageCount. For example, PageCount 10
                            // gives product index 9 and itemIdx 9.
                            int productPageIndex = PageCount;
                            int productIndex = productPageIndex - 1;
                            parametersTable["itemIdx"] = productPageIndex - 1;
                            Last.NavigateUrl = CreateFriendlyUrl(SM, productCollection[productIndex], "doviewproductdetail", parametersTable);
                            Last.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Last.SuccImg);
                        }
                    }
                    else if (!isLevelPaging)
                    {
                        // Points to PageCount. For example, a count of 10 gives "&pageindex=10".
                        Last.NavigateUrl = s + "?action=" + action + SM.BasicSearchQueryForListingAsString + SM.OrderingQueryStringAsString + SM.OrderingTypeQueryStringAsString + "&pageindex=" + PageCount.ToString() + templateRetLink + actionRetLink + paramsStr;
                        Last.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Last.SuccImg);
                    }
                    else
                    {

                        if (_SM.OrderingQueryString != null)
                        {
                            foreach (object key in _SM.OrderingQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingQueryString[key];
                            }
                        }

                        if (_SM.OrderingTypeQueryString != null)
                        {
                            foreach (object key in _SM.OrderingTypeQueryString.Keys)
                            {
                                string skey = (string)key;
                                parametersTable[skey] = _SM.OrderingTypeQueryString[key];
                            }
                        }




                        // Overwrites any pageindex that Next left in the shared table.
                        parametersTable["pageindex"] = PageCount;


                        Last.NavigateUrl = CreateFriendlyUrl(SM, SM.SelectedLevel, "dochangelevel", parametersTable) + templateRetLink + actionRetLink + paramsStr;
                    }
                }
                else
                {
                    Last.Disabled = true;
                    Last.UseAlt = true;
                    Last.ImageUrl = UrlPath.MakeVirtualPathAppAbsolute(Last.AltImg);
                }
            }


            // Up appears only when the enclosing provider has a parent action.
            if (Up != null && parentAction != "")
            {
                // Uses the same test as IsLevelPaging but applies it to parentAction, and leaves
                // parentAction unchanged.
                bool setPageIndexToZero = parentAction.ToLower() == "dochangelevel" && !SM.SearchFilters.HasConstraints && !SM.SearchFilters.HasParamsConstraints;

                if (setPageIndexToZero)
                {
                    // Removes every key written above, including search, ordering and itemIdx, so
                    // the level link carries only pageindex.
                    parametersTable.Clear();
                    // The parent page is derived from the current item position. For example, item
                    // 25 with page size 10 gives page 3.
                    parametersTable["pageindex"] = GetParentCollPageIdx().ToString();
                    Up.NavigateUrl =  CreateFriendlyUrl(SM, SM.SelectedLevel, "dochangelevel", parametersTable) + templateRetLink + actionRetLink + paramsStr;
                }
                else
                    Up.NavigateUrl = s + "?action=" + parentAction + SM.BasicSearchQueryForListingAsString + SM.OrderingQueryStringAsString + SM.OrderingTypeQueryStringAsString + "&pageindex=" + GetParentCollPageIdx().ToString() + templateRetLink + actionRetLink + paramsStr;
            }
        }

        public static bool IsLevelPaging(IBaseShopManager SM, ref String action)
        {
            // True only for dochangelevel, in any casing, when the filters have neither plain nor
            // parameter constraints.
            bool IsLevelPaging = action.ToLower() == "dochangelevel" && !SM.SearchFilters.HasConstraints && !SM.SearchFilters.HasParamsConstraints;
            // For example, "DoChangeLevel" with active constraints becomes "dosearch" and the
            // method returns false. Any other action returns false and is left unchanged.
            if (!IsLevelPaging && action.ToLower() == "dochangelevel")
                action = "dosearch";

            return IsLevelPaging;
        }

        private string CleanUrl()
        {
            Uri uri = HttpContext.Current.Request.Url;
            String result = uri.AbsoluteUri;
            String query = uri.Query;
            // For an empty query, IndexOf returns 0, so the index > 0 test leaves the URL whole.
            int index = result.IndexOf(query);
            if (index > 0) result = result.Remove(index);
            // Uri.ToString returns the unescaped form, which can differ from AbsoluteUri when the
            // path has escaped characters.
            Uri uri2 = new Uri(result);
            return uri2.ToString();
        }

        #region Get parent collection page index
        private int GetParentCollPageIdx()
        {
            int result = 0;
            // Converts the 0-based item index to a 1-based page with ceiling((itemIdx + 1) /
            // pageSize). For example, item 9 with size 10 gives 1, and item 10 gives 2.
            int itemIdx = ((IInShopBasePage)page).ShopManager.ActualCollectionItemIndex;
            int pageSize = ((IInShopBasePage)page).ShopManager.ActualCollectionPageSize;
            // A page size of 0 or less gives 0, which also avoids dividing by zero.
            if (pageSize > 0)
            {
                double collPageIdxAsDouble = Math.Ceiling((itemIdx + 1) / (double)pageSize);
                result = Convert.ToInt32(collPageIdxAsDouble);
            }

            return result;
        }
        #endregion
    }

    /// <summary>
    /// Has no members besides an empty parameterless constructor.
    /// </summary>
    public class PageListing
    {
        public PageListing()
        {

        }
    }
}
