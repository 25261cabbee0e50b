using System.Windows.Forms;

/// <summary>
/// Shows the program's title and version.
/// </summary>
internal sealed class AboutDialog : Form
{
	public AboutDialog()
	{
		var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
		Controls.Add(new Label { Text = Program.GetAssemblyTitle() + " " + Application.ProductVersion, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
		Controls.Add(okButton);
		AcceptButton = okButton;
		Text = Program.GetAssemblyTitle();
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterParent;
	}
}
