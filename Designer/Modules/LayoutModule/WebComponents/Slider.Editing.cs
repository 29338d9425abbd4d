using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    /// <summary>
    /// The order and the saving of the slides, which the slider agenda's tool bar calls.
    /// </summary>
    public partial class Slider
    {
        /// <summary>
        /// Moves the selected slide one place up (offset -1) or down (1), and it stays selected;
        /// at either end of the list nothing moves.
        /// </summary>
        public void MoveSelectedSlide(int offset)
        {
            int index = pSliderList.SelectedIndex;
            int target = index + offset;
            if (index < 0 || target < 0 || target >= list.List.Count) return;

            SliderItem item = list.List[index];
            list.List.RemoveAt(index);
            list.List.Insert(target, item);

            ((CurrencyManager)pSliderList.BindingContext[list.List]).Refresh();
            pSliderList.SelectedIndex = target;
        }

        /// <summary>
        /// Stores the slides in the order listed (ReorderList numbers them first); removed slides
        /// are deleted with their files.
        /// </summary>
        public void Save()
        {
            list.ReorderList();
            list.Save();
        }
    }
}
