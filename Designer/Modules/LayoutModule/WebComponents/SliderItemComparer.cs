/*
 * Orders slides by the integer in their image's TextID, as written by ReorderList. A slide without
 * a parsable TextID ranks as 1000 plus its slot Index, so TextIDs "0" and "1" sort before an
 * unnumbered slot 2, which ranks 1002.
 */
using System;
using System.Collections.Generic;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    class SliderItemComparer :   IComparer<SliderItem>
    {
        int IComparer<SliderItem>.Compare(SliderItem x, SliderItem y)
        {
            int iX = 1000, iY = 1000;

            if (!(x.ImageSrc != null && !string.IsNullOrEmpty(x.ImageSrc.TextID) && Int32.TryParse(x.ImageSrc.TextID, out iX)))
                iX = 1000 + x.Index;

            if (!(y.ImageSrc != null && !string.IsNullOrEmpty(y.ImageSrc.TextID) && Int32.TryParse(y.ImageSrc.TextID, out iY)))
                iY = 1000 + y.Index;

            return iX.CompareTo(iY);
        }
    }
}
