/*
 * Shows a fixed-size dialog for the license email and key, prefilled from Config; when no key is
 * stored, the key box shows a resource default. OK accepts only a trimmed, non-empty email that
 * matches a resource pattern case-insensitively. It then saves the email and the upper-cased key
 * and closes with DialogResult.OK; otherwise it flags the email box and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SyroNor.Utils.DirectoryMonitor.Helpers;

public sealed class SettingsForm : Form
{
	private IContainer components;

	private Label descriptionLabel;

	private LinkLabel purchaseLinkLabel;

	private Button okButton;

	private Label label1;

	private Label keyLabel;

	private TextBox emailTextBox;

	private TextBox licenseKeyTextBox;

	private Button cancelButton;

	private Label infoLabel;

	private ErrorProvider errorProvider;

	private bool hasChanges;

	public SettingsForm()
	{
		this.InitializeComponent();
		this.SetHasChanges(false);
		this.emailTextBox.Text = Config.GetLicenseEmail();
		this.licenseKeyTextBox.Text = ((string.IsNullOrEmpty(Config.GetLicenseKey())) ? StringResources.GetResourceString(-1661640749) : Config.GetLicenseKey());
		// The link's Tag holds the target that Process.Start opens when the link is clicked.
		this.purchaseLinkLabel.Tag = StringResources.GetResourceString(-1661646981);
		this.errorProvider.Clear();
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SettingsForm));
		this.descriptionLabel = new Label();
		this.purchaseLinkLabel = new LinkLabel();
		this.okButton = new Button();
		this.label1 = new Label();
		this.keyLabel = new Label();
		this.emailTextBox = new TextBox();
		this.licenseKeyTextBox = new TextBox();
		this.cancelButton = new Button();
		this.infoLabel = new Label();
		this.errorProvider = new ErrorProvider(this.components);
		((ISupportInitialize)this.errorProvider).BeginInit();
		base.SuspendLayout();
		componentResourceManager.ApplyResources(this.descriptionLabel, StringResources.GetResourceString(-1661635044));
		this.descriptionLabel.Name = StringResources.GetResourceString(-1661635044);
		componentResourceManager.ApplyResources(this.purchaseLinkLabel, StringResources.GetResourceString(-1661647240));
		this.purchaseLinkLabel.MaximumSize = new Size(0, 17);
		this.purchaseLinkLabel.Name = StringResources.GetResourceString(-1661647240);
		this.purchaseLinkLabel.TabStop = true;
		this.purchaseLinkLabel.Tag = string.Empty;
		this.purchaseLinkLabel.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(this.purchaseLinkLabel.Tag.ToString());
		};
		this.okButton.Image = LocalizedStrings.GetOkImage();
		componentResourceManager.ApplyResources(this.okButton, StringResources.GetResourceString(-1661636977));
		this.okButton.Name = StringResources.GetResourceString(-1661636977);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += delegate(object sender, EventArgs e)
		{
			this.errorProvider.Clear();
			if (this.emailTextBox.Text.Trim().Length != 0 && Regex.IsMatch(this.emailTextBox.Text.Trim(), StringResources.GetResourceString(-1661634922), RegexOptions.IgnoreCase))
			{
				Config.SaveLicense(this.emailTextBox.Text.Trim(), this.licenseKeyTextBox.Text.ToUpperInvariant());
				if (Config.IsFreeLicense())
				{
					this.SetHasChanges(LicenseValidator.Validate(Config.GetLicenseEmail()));
				}
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
				return;
			}
			this.errorProvider.SetError(this.emailTextBox, LocalizedStrings.GetInvalidEmailMessage());
		};
		componentResourceManager.ApplyResources(this.label1, StringResources.GetResourceString(-1661635060));
		this.label1.Name = StringResources.GetResourceString(-1661635060);
		componentResourceManager.ApplyResources(this.keyLabel, StringResources.GetResourceString(-1661635009));
		this.keyLabel.Name = StringResources.GetResourceString(-1661635009);
		componentResourceManager.ApplyResources(this.emailTextBox, StringResources.GetResourceString(-1661635028));
		this.emailTextBox.Name = StringResources.GetResourceString(-1661635028);
		this.licenseKeyTextBox.AcceptsReturn = true;
		componentResourceManager.ApplyResources(this.licenseKeyTextBox, StringResources.GetResourceString(-1661634855));
		this.licenseKeyTextBox.Name = StringResources.GetResourceString(-1661634855);
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		componentResourceManager.ApplyResources(this.cancelButton, StringResources.GetResourceString(-1661636647));
		this.cancelButton.Name = StringResources.GetResourceString(-1661636647);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += delegate(object sender, EventArgs e)
		{
			this.Close();
		};
		componentResourceManager.ApplyResources(this.infoLabel, StringResources.GetResourceString(-1661634872));
		this.infoLabel.Name = StringResources.GetResourceString(-1661634872);
		this.errorProvider.ContainerControl = this;
		base.AcceptButton = this.okButton;
		componentResourceManager.ApplyResources(this, StringResources.GetResourceString(-1661645545));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = this.cancelButton;
		base.Controls.Add(this.infoLabel);
		base.Controls.Add(this.licenseKeyTextBox);
		base.Controls.Add(this.emailTextBox);
		base.Controls.Add(this.keyLabel);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.purchaseLinkLabel);
		base.Controls.Add(this.descriptionLabel);
		base.Controls.Add(this.cancelButton);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringResources.GetResourceString(-1661634841);
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.Load += delegate(object sender, EventArgs e)
		{
			this.emailTextBox.Focus();
		};
		((ISupportInitialize)this.errorProvider).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Stays false unless OK saved a free license, in which case it holds
	/// LicenseValidator.Validate's result for the saved email.
	/// </summary>
	internal bool HasChanges()
	{
		return this.hasChanges;
	}

	private void SetHasChanges(bool value)
	{
		this.hasChanges = value;
	}
}
