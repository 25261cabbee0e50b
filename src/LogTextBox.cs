using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The log view: rich text in which paths are written as links that raise LinkClicked.
/// </summary>
internal sealed class LogTextBox : RichTextBox
{
	/// <summary>
	/// Writes the link at the caret, underlined in the link colour, then goes back to plain text.
	/// </summary>
	public void SetHyperLinkOut(string link)
	{
		Font font = SelectionFont;
		Color color = SelectionColor;
		SelectionFont = new Font(font, font.Style | FontStyle.Underline);
		SelectionColor = Color.Blue;
		SelectedText = link;
		SelectionFont = font;
		SelectionColor = color;
	}
}
