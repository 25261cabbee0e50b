/*
 * Shows the program's options in a fixed-size dialog. On Load it fills every control from Config,
 * turning stored milliseconds into seconds or hours. OK passes all control values to
 * Config.SaveOptions in one call, and Cancel closes the dialog. The license check in
 * UpdateLicenseState runs on Load and again after the register dialog returns OK.
 */
using SyroNor.Utils.DirectoryMonitor.Helpers;

public sealed class SettingsDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.NumericUpDown numPollInterval;
    private System.Windows.Forms.CheckBox chkBalloon;
    private System.Windows.Forms.NumericUpDown numBalloonTimeout;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox chkPoll;
    private System.Windows.Forms.CheckBox chkBackupLog;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.CheckBox chkToolTips;
    private System.Windows.Forms.CheckBox chkConfirmActions;
    private System.Windows.Forms.Label lblExcludePatterns;
    private System.Windows.Forms.TextBox txtExcludePatterns;
    private System.Windows.Forms.CheckBox chkAutoUpdate;
    private System.Windows.Forms.Label lblAutoUpdateInterval;
    private System.Windows.Forms.NumericUpDown numAutoUpdateInterval;
    private System.Windows.Forms.CheckBox chkCleanupLog;
    private System.Windows.Forms.CheckBox chkStartMinimized;
    private System.Windows.Forms.CheckBox chkAlwaysOnTop;
    private System.Windows.Forms.TextBox txtIncludePatterns;
    private System.Windows.Forms.Label lblIncludePatterns;
    private System.Windows.Forms.CheckBox chkLoadOnStartup;
    private System.Windows.Forms.GroupBox grpGeneral;
    private System.Windows.Forms.GroupBox grpNotifications;
    private System.Windows.Forms.GroupBox grpAdvanced;
    private System.Windows.Forms.CheckBox chkDirectoryLogFiles;
    private System.Windows.Forms.CheckBox chkFullLinks;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.NumericUpDown numMaxLogSize;
    private System.Windows.Forms.CheckBox chkRunAsService;
    private System.Windows.Forms.Button btnRegister;
    private System.Windows.Forms.CheckBox chkFlashTrayIcon;

    public SettingsDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Setting chkBalloon.Checked in Load raises this handler when the value changes, so the
    /// timeout field's enabled state follows the stored setting.
    /// </summary>
    private void chkBalloon_CheckedChanged(object sender, System.EventArgs e)
    {
        this.numBalloonTimeout.Enabled = this.chkBalloon.Checked;
    }

    private void chkAutoUpdate_CheckedChanged(object sender, System.EventArgs e)
    {
        this.numAutoUpdateInterval.Enabled = this.chkAutoUpdate.Checked;
    }

    /// <summary>
    /// Shared by both pattern text boxes.
    /// </summary>
    private void txtPatterns_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // Wildcards, backspace and Enter always go through; Enter is needed because both boxes
        // accept returns for one pattern per line.
        if (e.KeyChar != '*' && e.KeyChar != '?' && e.KeyChar != '\b' && e.KeyChar != '\r')
        {
            // Setting Handled drops the key. For example, typing '>' is discarded while 'a' is
            // inserted; only '<', '>' and '|' are blocked.
            e.Handled = e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|';
        }
    }

    /// <summary>
    /// Unlicensed, the run-as-service box is greyed out and the register button is shown; licensed,
    /// the reverse.
    /// </summary>
    private void UpdateLicenseState()
    {
        bool licensed = Config.IsLicensed();
        this.chkRunAsService.Enabled = licensed;
        this.btnRegister.Visible = !licensed;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // components owns toolTip1, so disposing the container also disposes the tooltip.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
        this.numPollInterval = new System.Windows.Forms.NumericUpDown();
        this.chkBalloon = new System.Windows.Forms.CheckBox();
        this.numBalloonTimeout = new System.Windows.Forms.NumericUpDown();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.chkPoll = new System.Windows.Forms.CheckBox();
        this.chkBackupLog = new System.Windows.Forms.CheckBox();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.chkToolTips = new System.Windows.Forms.CheckBox();
        this.chkConfirmActions = new System.Windows.Forms.CheckBox();
        this.lblExcludePatterns = new System.Windows.Forms.Label();
        this.txtExcludePatterns = new System.Windows.Forms.TextBox();
        this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
        this.numAutoUpdateInterval = new System.Windows.Forms.NumericUpDown();
        this.chkCleanupLog = new System.Windows.Forms.CheckBox();
        this.chkStartMinimized = new System.Windows.Forms.CheckBox();
        this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
        this.txtIncludePatterns = new System.Windows.Forms.TextBox();
        this.lblIncludePatterns = new System.Windows.Forms.Label();
        this.chkLoadOnStartup = new System.Windows.Forms.CheckBox();
        this.chkDirectoryLogFiles = new System.Windows.Forms.CheckBox();
        this.chkFullLinks = new System.Windows.Forms.CheckBox();
        this.numMaxLogSize = new System.Windows.Forms.NumericUpDown();
        this.chkRunAsService = new System.Windows.Forms.CheckBox();
        this.btnRegister = new System.Windows.Forms.Button();
        this.lblAutoUpdateInterval = new System.Windows.Forms.Label();
        this.grpGeneral = new System.Windows.Forms.GroupBox();
        this.grpNotifications = new System.Windows.Forms.GroupBox();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.grpAdvanced = new System.Windows.Forms.GroupBox();
        this.chkFlashTrayIcon = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numBalloonTimeout)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numAutoUpdateInterval)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxLogSize)).BeginInit();
        this.grpGeneral.SuspendLayout();
        this.grpNotifications.SuspendLayout();
        this.grpAdvanced.SuspendLayout();
        this.SuspendLayout();
        // 
        // numPollInterval
        // 
        resources.ApplyResources(this.numPollInterval, StringResources.GetResourceString(-1661639371));
        this.numPollInterval.Maximum = new decimal(new int[] {
        900,
        0,
        0,
        0});
        this.numPollInterval.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numPollInterval.Name = StringResources.GetResourceString(-1661639371);
        this.toolTip1.SetToolTip(this.numPollInterval, resources.GetString(StringResources.GetResourceString(-1661639211)));
        this.numPollInterval.Value = new decimal(new int[] {
        180,
        0,
        0,
        0});
        // 
        // chkBalloon
        // 
        this.chkBalloon.Checked = true;
        this.chkBalloon.CheckState = System.Windows.Forms.CheckState.Checked;
        resources.ApplyResources(this.chkBalloon, StringResources.GetResourceString(-1661639171));
        this.chkBalloon.Name = StringResources.GetResourceString(-1661639171);
        this.toolTip1.SetToolTip(this.chkBalloon, resources.GetString(StringResources.GetResourceString(-1661639273)));
        this.chkBalloon.UseVisualStyleBackColor = true;
        this.chkBalloon.CheckedChanged += new System.EventHandler(this.chkBalloon_CheckedChanged);
        // 
        // numBalloonTimeout
        // 
        resources.ApplyResources(this.numBalloonTimeout, StringResources.GetResourceString(-1661639247));
        this.numBalloonTimeout.Maximum = new decimal(new int[] {
        60,
        0,
        0,
        0});
        this.numBalloonTimeout.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numBalloonTimeout.Name = StringResources.GetResourceString(-1661639247);
        this.toolTip1.SetToolTip(this.numBalloonTimeout, resources.GetString(StringResources.GetResourceString(-1661639597)));
        this.numBalloonTimeout.Value = new decimal(new int[] {
        2,
        0,
        0,
        0});
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, StringResources.GetResourceString(-1661639579));
        this.label1.Name = StringResources.GetResourceString(-1661639579);
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, StringResources.GetResourceString(-1661639658));
        this.label2.Name = StringResources.GetResourceString(-1661639658);
        // 
        // chkPoll
        // 
        this.chkPoll.Checked = true;
        this.chkPoll.CheckState = System.Windows.Forms.CheckState.Checked;
        resources.ApplyResources(this.chkPoll, StringResources.GetResourceString(-1661639678));
        this.chkPoll.Name = StringResources.GetResourceString(-1661639678);
        this.toolTip1.SetToolTip(this.chkPoll, resources.GetString(StringResources.GetResourceString(-1661639645)));
        this.chkPoll.UseVisualStyleBackColor = true;
        this.chkPoll.CheckedChanged += new System.EventHandler((object sender, System.EventArgs e) => {
                                        this.numPollInterval.Enabled = this.chkPoll.Checked;
                                    });
        // 
        // chkBackupLog
        // 
        resources.ApplyResources(this.chkBackupLog, StringResources.GetResourceString(-1661639480));
        this.chkBackupLog.Checked = true;
        this.chkBackupLog.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkBackupLog.Name = StringResources.GetResourceString(-1661639480);
        this.toolTip1.SetToolTip(this.chkBackupLog, resources.GetString(StringResources.GetResourceString(-1661639456)));
        this.chkBackupLog.UseVisualStyleBackColor = true;
        // 
        // btnOk
        // 
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        resources.ApplyResources(this.btnOk, StringResources.GetResourceString(-1661636625));
        this.btnOk.Name = StringResources.GetResourceString(-1661636625);
        this.toolTip1.SetToolTip(this.btnOk, resources.GetString(StringResources.GetResourceString(-1661636706)));
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler((object sender, System.EventArgs e) => {
                                        try
                                        {
                                            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                                            Config.SaveOptions(this.chkStartMinimized.Checked, this.chkLoadOnStartup.Checked, this.chkAlwaysOnTop.Checked, this.chkBalloon.Checked, (int)this.numBalloonTimeout.Value, this.chkPoll.Checked, (int)this.numPollInterval.Value, this.chkAutoUpdate.Checked, (int)this.numAutoUpdateInterval.Value, this.chkBackupLog.Checked, this.chkToolTips.Checked, this.chkConfirmActions.Checked, this.chkCleanupLog.Checked, this.txtExcludePatterns.Text, this.txtIncludePatterns.Text, this.chkDirectoryLogFiles.Checked, this.chkFullLinks.Checked, (int)this.numMaxLogSize.Value, this.chkRunAsService.Checked, this.chkFlashTrayIcon.Checked);
                                        }
                                        finally
                                        {
                                            this.Cursor = System.Windows.Forms.Cursors.Default;
                                        }
                                    });
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.btnCancel, StringResources.GetResourceString(-1661636647));
        this.btnCancel.Name = StringResources.GetResourceString(-1661636647);
        this.toolTip1.SetToolTip(this.btnCancel, resources.GetString(StringResources.GetResourceString(-1661636662)));
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler((object sender, System.EventArgs e) => {
                                        this.Close();
                                    });
        // 
        // toolTip1
        // 
        this.toolTip1.IsBalloon = true;
        // 
        // chkToolTips
        // 
        resources.ApplyResources(this.chkToolTips, StringResources.GetResourceString(-1661639552));
        this.chkToolTips.Checked = true;
        this.chkToolTips.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkToolTips.Name = StringResources.GetResourceString(-1661639552);
        this.toolTip1.SetToolTip(this.chkToolTips, resources.GetString(StringResources.GetResourceString(-1661639515)));
        this.chkToolTips.UseVisualStyleBackColor = true;
        // 
        // chkConfirmActions
        // 
        resources.ApplyResources(this.chkConfirmActions, StringResources.GetResourceString(-1661638842));
        this.chkConfirmActions.Checked = true;
        this.chkConfirmActions.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkConfirmActions.Name = StringResources.GetResourceString(-1661638842);
        this.toolTip1.SetToolTip(this.chkConfirmActions, resources.GetString(StringResources.GetResourceString(-1661638811)));
        this.chkConfirmActions.UseVisualStyleBackColor = true;
        // 
        // lblExcludePatterns
        // 
        resources.ApplyResources(this.lblExcludePatterns, StringResources.GetResourceString(-1661638912));
        this.lblExcludePatterns.Name = StringResources.GetResourceString(-1661638912);
        this.toolTip1.SetToolTip(this.lblExcludePatterns, resources.GetString(StringResources.GetResourceString(-1661638879)));
        // 
        // txtExcludePatterns
        // 
        this.txtExcludePatterns.AcceptsReturn = true;
        resources.ApplyResources(this.txtExcludePatterns, StringResources.GetResourceString(-1661638706));
        this.txtExcludePatterns.Name = StringResources.GetResourceString(-1661638706);
        this.toolTip1.SetToolTip(this.txtExcludePatterns, resources.GetString(StringResources.GetResourceString(-1661638675)));
        this.txtExcludePatterns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPatterns_KeyPress);
        // 
        // chkAutoUpdate
        // 
        this.chkAutoUpdate.Checked = true;
        this.chkAutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
        resources.ApplyResources(this.chkAutoUpdate, StringResources.GetResourceString(-1661638776));
        this.chkAutoUpdate.Name = StringResources.GetResourceString(-1661638776);
        this.toolTip1.SetToolTip(this.chkAutoUpdate, resources.GetString(StringResources.GetResourceString(-1661638738)));
        this.chkAutoUpdate.UseVisualStyleBackColor = true;
        this.chkAutoUpdate.CheckedChanged += new System.EventHandler(this.chkAutoUpdate_CheckedChanged);
        // 
        // numAutoUpdateInterval
        // 
        resources.ApplyResources(this.numAutoUpdateInterval, StringResources.GetResourceString(-1661639052));
        this.numAutoUpdateInterval.Maximum = new decimal(new int[] {
        720,
        0,
        0,
        0});
        this.numAutoUpdateInterval.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numAutoUpdateInterval.Name = StringResources.GetResourceString(-1661639052);
        this.toolTip1.SetToolTip(this.numAutoUpdateInterval, resources.GetString(StringResources.GetResourceString(-1661639146)));
        this.numAutoUpdateInterval.Value = new decimal(new int[] {
        24,
        0,
        0,
        0});
        // 
        // chkCleanupLog
        // 
        resources.ApplyResources(this.chkCleanupLog, StringResources.GetResourceString(-1661639112));
        this.chkCleanupLog.Name = StringResources.GetResourceString(-1661639112);
        this.toolTip1.SetToolTip(this.chkCleanupLog, resources.GetString(StringResources.GetResourceString(-1661638954)));
        this.chkCleanupLog.UseVisualStyleBackColor = true;
        // 
        // chkStartMinimized
        // 
        resources.ApplyResources(this.chkStartMinimized, StringResources.GetResourceString(-1661638924));
        this.chkStartMinimized.Name = StringResources.GetResourceString(-1661638924);
        this.toolTip1.SetToolTip(this.chkStartMinimized, resources.GetString(StringResources.GetResourceString(-1661638933)));
        this.chkStartMinimized.UseVisualStyleBackColor = true;
        // 
        // chkAlwaysOnTop
        // 
        resources.ApplyResources(this.chkAlwaysOnTop, StringResources.GetResourceString(-1661638986));
        this.chkAlwaysOnTop.Name = StringResources.GetResourceString(-1661638986);
        this.toolTip1.SetToolTip(this.chkAlwaysOnTop, resources.GetString(StringResources.GetResourceString(-1661639000)));
        this.chkAlwaysOnTop.UseVisualStyleBackColor = true;
        // 
        // txtIncludePatterns
        // 
        this.txtIncludePatterns.AcceptsReturn = true;
        resources.ApplyResources(this.txtIncludePatterns, StringResources.GetResourceString(-1661634230));
        this.txtIncludePatterns.Name = StringResources.GetResourceString(-1661634230);
        this.toolTip1.SetToolTip(this.txtIncludePatterns, resources.GetString(StringResources.GetResourceString(-1661634199)));
        this.txtIncludePatterns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPatterns_KeyPress);
        // 
        // lblIncludePatterns
        // 
        resources.ApplyResources(this.lblIncludePatterns, StringResources.GetResourceString(-1661634252));
        this.lblIncludePatterns.Name = StringResources.GetResourceString(-1661634252);
        this.toolTip1.SetToolTip(this.lblIncludePatterns, resources.GetString(StringResources.GetResourceString(-1661634091)));
        // 
        // chkLoadOnStartup
        // 
        resources.ApplyResources(this.chkLoadOnStartup, StringResources.GetResourceString(-1661634062));
        this.chkLoadOnStartup.Name = StringResources.GetResourceString(-1661634062);
        this.toolTip1.SetToolTip(this.chkLoadOnStartup, resources.GetString(StringResources.GetResourceString(-1661634159)));
        this.chkLoadOnStartup.UseVisualStyleBackColor = true;
        // 
        // chkDirectoryLogFiles
        // 
        resources.ApplyResources(this.chkDirectoryLogFiles, StringResources.GetResourceString(-1661634116));
        this.chkDirectoryLogFiles.Name = StringResources.GetResourceString(-1661634116);
        this.toolTip1.SetToolTip(this.chkDirectoryLogFiles, resources.GetString(StringResources.GetResourceString(-1661634467)));
        this.chkDirectoryLogFiles.UseVisualStyleBackColor = true;
        // 
        // chkFullLinks
        // 
        resources.ApplyResources(this.chkFullLinks, StringResources.GetResourceString(-1661634438));
        this.chkFullLinks.Name = StringResources.GetResourceString(-1661634438);
        this.toolTip1.SetToolTip(this.chkFullLinks, resources.GetString(StringResources.GetResourceString(-1661634541)));
        this.chkFullLinks.UseVisualStyleBackColor = true;
        // 
        // numMaxLogSize
        // 
        resources.ApplyResources(this.numMaxLogSize, StringResources.GetResourceString(-1661634512));
        this.numMaxLogSize.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
        this.numMaxLogSize.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numMaxLogSize.Name = StringResources.GetResourceString(-1661634512);
        this.toolTip1.SetToolTip(this.numMaxLogSize, resources.GetString(StringResources.GetResourceString(-1661634349)));
        this.numMaxLogSize.Value = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        // 
        // chkRunAsService
        // 
        resources.ApplyResources(this.chkRunAsService, StringResources.GetResourceString(-1661634310));
        this.chkRunAsService.Name = StringResources.GetResourceString(-1661634310);
        this.toolTip1.SetToolTip(this.chkRunAsService, resources.GetString(StringResources.GetResourceString(-1661634401)));
        this.chkRunAsService.UseVisualStyleBackColor = true;
        // 
        // btnRegister
        // 
        this.btnRegister.Image = LocalizedStrings.GetLicenseImage();
        resources.ApplyResources(this.btnRegister, StringResources.GetResourceString(-1661636977));
        this.btnRegister.Name = StringResources.GetResourceString(-1661636977);
        this.toolTip1.SetToolTip(this.btnRegister, resources.GetString(StringResources.GetResourceString(-1661636936)));
        this.btnRegister.UseVisualStyleBackColor = true;
        this.btnRegister.Click += new System.EventHandler((object sender, System.EventArgs e) => {
                                        this.TopMost = false;
                                        if (new SettingsForm().ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                        {
                                            UpdateLicenseState();
                                        }
                                        this.TopMost = Config.IsAlwaysOnTop();
                                    });
        // 
        // lblAutoUpdateInterval
        // 
        resources.ApplyResources(this.lblAutoUpdateInterval, StringResources.GetResourceString(-1661634376));
        this.lblAutoUpdateInterval.Name = StringResources.GetResourceString(-1661634376);
        // 
        // grpGeneral
        // 
        this.grpGeneral.Controls.Add(this.chkStartMinimized);
        this.grpGeneral.Controls.Add(this.chkLoadOnStartup);
        this.grpGeneral.Controls.Add(this.chkAlwaysOnTop);
        this.grpGeneral.Controls.Add(this.numAutoUpdateInterval);
        this.grpGeneral.Controls.Add(this.lblAutoUpdateInterval);
        this.grpGeneral.Controls.Add(this.chkToolTips);
        this.grpGeneral.Controls.Add(this.chkAutoUpdate);
        resources.ApplyResources(this.grpGeneral, StringResources.GetResourceString(-1661634389));
        this.grpGeneral.Name = StringResources.GetResourceString(-1661634389);
        this.grpGeneral.TabStop = false;
        // 
        // grpNotifications
        // 
        this.grpNotifications.Controls.Add(this.chkFlashTrayIcon);
        this.grpNotifications.Controls.Add(this.label3);
        this.grpNotifications.Controls.Add(this.label4);
        this.grpNotifications.Controls.Add(this.numMaxLogSize);
        this.grpNotifications.Controls.Add(this.chkFullLinks);
        this.grpNotifications.Controls.Add(this.chkDirectoryLogFiles);
        this.grpNotifications.Controls.Add(this.numPollInterval);
        this.grpNotifications.Controls.Add(this.numBalloonTimeout);
        this.grpNotifications.Controls.Add(this.label1);
        this.grpNotifications.Controls.Add(this.chkBackupLog);
        this.grpNotifications.Controls.Add(this.label2);
        this.grpNotifications.Controls.Add(this.chkCleanupLog);
        this.grpNotifications.Controls.Add(this.chkPoll);
        this.grpNotifications.Controls.Add(this.chkBalloon);
        resources.ApplyResources(this.grpNotifications, StringResources.GetResourceString(-1661633727));
        this.grpNotifications.Name = StringResources.GetResourceString(-1661633727);
        this.grpNotifications.TabStop = false;
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, StringResources.GetResourceString(-1661633672));
        this.label3.Name = StringResources.GetResourceString(-1661633672);
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, StringResources.GetResourceString(-1661633772));
        this.label4.Name = StringResources.GetResourceString(-1661633772);
        // 
        // grpAdvanced
        // 
        this.grpAdvanced.Controls.Add(this.btnRegister);
        this.grpAdvanced.Controls.Add(this.chkRunAsService);
        this.grpAdvanced.Controls.Add(this.lblExcludePatterns);
        this.grpAdvanced.Controls.Add(this.txtExcludePatterns);
        this.grpAdvanced.Controls.Add(this.lblIncludePatterns);
        this.grpAdvanced.Controls.Add(this.txtIncludePatterns);
        this.grpAdvanced.Controls.Add(this.chkConfirmActions);
        resources.ApplyResources(this.grpAdvanced, StringResources.GetResourceString(-1661633791));
        this.grpAdvanced.Name = StringResources.GetResourceString(-1661633791);
        this.grpAdvanced.TabStop = false;
        // 
        // chkFlashTrayIcon
        // 
        resources.ApplyResources(this.chkFlashTrayIcon, StringResources.GetResourceString(-1661633730));
        this.chkFlashTrayIcon.Checked = true;
        this.chkFlashTrayIcon.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkFlashTrayIcon.Name = StringResources.GetResourceString(-1661633730);
        this.toolTip1.SetToolTip(this.chkFlashTrayIcon, resources.GetString(StringResources.GetResourceString(-1661633570)));
        this.chkFlashTrayIcon.UseVisualStyleBackColor = true;
        // 
        // SettingsDialog
        // 
        this.AcceptButton = this.btnOk;
        resources.ApplyResources(this, StringResources.GetResourceString(-1661645545));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.grpAdvanced);
        this.Controls.Add(this.grpNotifications);
        this.Controls.Add(this.grpGeneral);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResources.GetResourceString(-1661633562);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler((object sender, System.EventArgs e) => {
                                        UpdateLicenseState();
                                        if (Config.IsBalloonEnabled())
                                        {
                                            this.chkBalloon.Checked = true;
                                            this.numBalloonTimeout.Value = Config.GetBalloonTimeoutMs() / 1000;
                                        }
                                        else
                                        {
                                            this.chkBalloon.Checked = false;
                                        }
                                        if (Config.IsPollEnabled())
                                        {
                                            this.chkPoll.Checked = true;
                                            this.numPollInterval.Value = Config.GetPollIntervalMs() / 1000;
                                        }
                                        else
                                        {
                                            this.chkPoll.Checked = false;
                                        }
                                        if (!Config.IsUpdateCheckDisabled())
                                        {
                                            this.chkAutoUpdate.Checked = true;
                                            this.numAutoUpdateInterval.Value = Config.GetAutoUpdateIntervalMs() / 1000 / 60 / 60;
                                        }
                                        else
                                        {
                                            this.chkAutoUpdate.Checked = false;
                                        }
                                        this.chkRunAsService.Checked = Config.IsRunAsService();
                                        this.chkBackupLog.Checked = Config.IsBackupLogEnabled();
                                        this.chkToolTips.Checked = Config.IsToolTipsEnabled();
                                        this.chkConfirmActions.Checked = Config.IsConfirmActionsEnabled();
                                        this.chkCleanupLog.Checked = Config.IsCleanupLogEnabled();
                                        this.chkStartMinimized.Checked = Config.IsStartMinimized();
                                        this.chkLoadOnStartup.Checked = Config.IsLoadOnStartup();
                                        this.chkAlwaysOnTop.Checked = Config.IsAlwaysOnTop();
                                        this.txtExcludePatterns.Text = Config.GetExcludePatternsText();
                                        this.txtIncludePatterns.Text = Config.GetIncludePatternsText();
                                        this.chkDirectoryLogFiles.Checked = Config.IsDirectorySpecificLogFiles();
                                        this.chkFullLinks.Checked = Config.IsUseFullLinks();
                                        this.numMaxLogSize.Value = Config.GetMaxLogSize();
                                        this.chkFlashTrayIcon.Checked = Config.IsFlashTrayIconEnabled();
                                        this.toolTip1.Active = Config.IsToolTipsEnabled();
                                        this.chkAutoUpdate.Enabled = false;
                                        this.numAutoUpdateInterval.Enabled = false;
                                    });
        ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numBalloonTimeout)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numAutoUpdateInterval)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxLogSize)).EndInit();
        this.grpGeneral.ResumeLayout(false);
        this.grpGeneral.PerformLayout();
        this.grpNotifications.ResumeLayout(false);
        this.grpNotifications.PerformLayout();
        this.grpAdvanced.ResumeLayout(false);
        this.grpAdvanced.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
}
