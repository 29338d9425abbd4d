using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// A panel painted through a back buffer, so that it does not flicker while resized.
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }

    /// <summary>
    /// A list box painted through a back buffer, for owner-drawn lists with large items. An item
    /// selected while the list had no height yet is scrolled into view once the list has one.
    /// </summary>
    public class DoubleBufferedListBox : ListBox
    {
        public DoubleBufferedListBox()
        {
            DoubleBuffered = true;
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (SelectedIndex >= 0 && SelectedIndex < TopIndex) TopIndex = SelectedIndex;
        }
    }

    /// <summary>
    /// The designer's date and time picker.
    /// </summary>
    public class AVDateTimePicker : DateTimePicker
    {
    }
}
