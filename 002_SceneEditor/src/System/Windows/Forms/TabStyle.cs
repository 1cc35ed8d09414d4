/*
 * Visual styles a tab control can be drawn in, or None.
 */
namespace System.Windows.Forms
{
	#region TabStyle
	public enum TabStyle
	{
		None,
		Default,
		VisualStudio,
		Rounded,
		Angled,
		Chrome,
        IE8,
        VS2010
	}
	#endregion
}
