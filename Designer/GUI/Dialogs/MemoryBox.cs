/*
 * Enumerates button layouts and the five possible answers of a yes/no/all dialog.
 */
namespace Quaretix.InShop.Designer.GUI.Dialogs
{
	using System.Windows.Forms;

	public enum MemoryBoxButtons
	{
		YesNoAll,
		YesNoAllCancel,
	};

	public enum MemoryDialogResult
	{
		Yes,
		YesToAll,
		No,
		NoToAll,
		Cancel
	};
}
