using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The update check's log window.
/// </summary>
public sealed class LogForm : Form
{
    private readonly TextBox logText = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

    public LogForm()
    {
        Text = "Update check";
        Size = new Size(400, 300);
        ShowInTaskbar = false;
        Controls.Add(logText);
    }

    /// <summary>
    /// Appends one line to the log.
    /// </summary>
    public void AppendLine(string line)
    {
        logText.AppendText(line + System.Environment.NewLine);
    }
}

/// <summary>
/// Offers a newer release: Yes updates, No skips this release, Cancel asks again later.
/// </summary>
public sealed class BrowserInfoDialog : Form
{
    public BrowserInfoDialog(ReleaseInfo release, Image image, Icon icon)
    {
        Text = "Update available";
        if (icon != null)
        {
            Icon = icon;
        }
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
        buttons.Controls.Add(new Button { Text = "Later", DialogResult = DialogResult.Cancel });
        buttons.Controls.Add(new Button { Text = "Skip", DialogResult = DialogResult.No });
        buttons.Controls.Add(new Button { Text = "Update", DialogResult = DialogResult.Yes });
        Controls.Add(new Label { Text = "Version " + release.Version + " is available.", Image = image, ImageAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        Controls.Add(buttons);
        Size = new Size(360, 150);
    }
}

/// <summary>
/// Tells where the newer release comes from.
/// </summary>
public sealed class UpdateWindow : Form
{
    public UpdateWindow(ConfigSyncGate gate, ReleaseInfo release, string clientXmlPath, Image image, Icon icon, bool closeOnFinish)
    {
        Text = "Update";
        if (icon != null)
        {
            Icon = icon;
        }
        var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        Controls.Add(new Label { Text = "Version " + release.Version + " can be installed from the update server.", Image = image, ImageAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        Controls.Add(okButton);
        AcceptButton = okButton;
        Size = new Size(360, 150);
    }
}
