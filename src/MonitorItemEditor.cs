/*
 * Shows a fixed dialog that creates or edits a DirectoryMonitorItem. On load it fills the controls
 * from the item, or titles itself for adding when there is none. Licensing decides which sound and
 * silent-execution controls are enabled. A directory path that starts with two separator
 * characters enables the credential and event-user fields. Saving folds the event checkboxes into
 * a flags value. It then either constructs a new item or calls EditItem, and the caller reads the
 * result through GetItem. Browse and settings handlers drop TopMost while a modal dialog is open,
 * then restore it from config.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;

public sealed class MonitorItemEditor : Form
{
   /// <summary>
   /// Null means add mode; saveButton_Click replaces it with the newly built item, which GetItem
   /// then returns.
   /// </summary>
   private DirectoryMonitorItem _monitorItem;
   private System.ComponentModel.IContainer components;
   private System.Windows.Forms.Label directoryPathLabel;
   private System.Windows.Forms.Button browseButton;
   private System.Windows.Forms.TextBox directoryPathTextbox;
   private System.Windows.Forms.FolderBrowserDialog directoryPathDialog;
   private System.Windows.Forms.CheckBox checkForNewFilesCheckbox;
   private System.Windows.Forms.CheckBox checkForModificationsCheckbox;
   private System.Windows.Forms.CheckBox checkForDeletionsCheckbox;
   private System.Windows.Forms.CheckBox checkForRenamesCheckbox;
   private System.Windows.Forms.ToolTip toolTip1;
   private System.Windows.Forms.Label monitorEventsLabel;
   private System.Windows.Forms.Button cancelButton;
   private System.Windows.Forms.Button saveButton;
   private System.Windows.Forms.OpenFileDialog executeApplicationDialog;
   private System.Windows.Forms.CheckBox includeSubdirectoriesCheckbox;
   private System.Windows.Forms.GroupBox directoryGroupBox;
   private System.Windows.Forms.Label monitorOptionsLabel;
   private System.Windows.Forms.CheckBox includeEventUserCheckbox;
   private System.Windows.Forms.GroupBox executeGroupBox;
   private System.Windows.Forms.CheckBox executeSilentCheckbox;
   private System.Windows.Forms.Button executeApplicationBrowseButton;
   private System.Windows.Forms.TextBox executeApplicationTextbox;
   private System.Windows.Forms.Label executeApplicationLabel;
   private System.Windows.Forms.Button testExecuteButton;
   private System.Windows.Forms.Button soundFileBrowseButton;
   private System.Windows.Forms.TextBox soundFileTextbox;
   private System.Windows.Forms.Label soundFileLabel;
   private System.Windows.Forms.OpenFileDialog soundFileDialog;
   private System.Windows.Forms.Button testExecuteButton2;
   private System.Windows.Forms.CheckBox LoopSoundCheckBox;
   private System.Windows.Forms.TextBox executeApplicationParametersTextbox;
   private System.Windows.Forms.Label executeApplicationParametersLabel;
   private System.Windows.Forms.GroupBox monitorGroupBox;
   private System.Windows.Forms.TextBox executePasswordTextbox;
   private System.Windows.Forms.TextBox executeUsernameTextbox;
   private System.Windows.Forms.Label executeUsernameLabel;
   private System.Windows.Forms.Label executePasswordLabel;
   private System.Windows.Forms.CheckBox executeNoLogCheckbox;
   private System.Windows.Forms.GroupBox soundGroupBox;
   private System.Windows.Forms.Label executeDelayLabel;
   private System.Windows.Forms.NumericUpDown executeDelay;
   private System.Windows.Forms.Label executeDelayUnitLabel;

   public MonitorItemEditor(DirectoryMonitorItem monitorItem)
   {
      InitializeComponent();

      this._monitorItem = monitorItem;
   }

   private void MonitorItemEditor_Load(object sender, EventArgs e)
   {
      // Runs before the fields are filled, so in edit mode the stored ExecuteSilent value
      // overrides the checked state that licensing forces here.
      ToggleExecuteTextBox();

      toolTip1.Active = Config.IsToolTipsEnabled();

      if (this._monitorItem == null)
      {
         this.Text = LocalizedStrings.DirectoryMonitorAdd();
      }
      else
      {
         this.Text = LocalizedStrings.DirectoryMonitorEdit();

         directoryPathTextbox.Text = this._monitorItem.DirectoryPath;
         directoryPathTextbox.Text = directoryPathTextbox.Text.Trim();
         executeApplicationTextbox.Text = this._monitorItem.ExecuteApplication;
         executeApplicationParametersTextbox.Text = this._monitorItem.ExecuteApplicationParameters;
         checkForNewFilesCheckbox.Checked = this._monitorItem.IsCheckingForNewFiles;
         checkForModificationsCheckbox.Checked = this._monitorItem.IsCheckingForModifications;
         checkForRenamesCheckbox.Checked = this._monitorItem.IsCheckingForRenames;
         checkForDeletionsCheckbox.Checked = this._monitorItem.IsCheckingForDeletions;
         includeSubdirectoriesCheckbox.Checked = this._monitorItem.IncludeSubdirectories;
         includeEventUserCheckbox.Checked = this._monitorItem.IncludeEventUser;
         executeSilentCheckbox.Checked = this._monitorItem.ExecuteSilent;
         executeNoLogCheckbox.Checked = this._monitorItem.ExecuteNoLog;
         // NumericUpDown throws if the stored delay falls outside its range, which
         // InitializeComponent caps at 900.
         executeDelay.Value = this._monitorItem.ExecuteDelay;
         soundFileTextbox.Text = this._monitorItem.SoundFilePath;
         LoopSoundCheckBox.Checked = this._monitorItem.LoopSound;
         executeUsernameTextbox.Text = this._monitorItem.Username;
         executePasswordTextbox.Text = this._monitorItem.Password;
      }

      // Evaluated after the path is loaded so the credential fields match the stored path.
      toggleImpersonateFields();
      directoryPathTextbox.Focus();
   }

   private void browseButton_Click(object sender, EventArgs e)
   {
      // TopMost is restored from config afterwards, not from its previous value.
      this.TopMost = false;

      if (directoryPathDialog.ShowDialog() == DialogResult.OK)
      {
         directoryPathTextbox.Text = directoryPathDialog.SelectedPath;
      }

      this.TopMost = Config.IsAlwaysOnTop();
   }

   private void path_KeyPress(object sender, KeyPressEventArgs e)
   {
      // no wildcards permitted in paths
      e.Handled = e.KeyChar == '*' || e.KeyChar == '?' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|';
   }

   /// <summary>
   /// Key release and focus loss both re-evaluate the path, so the credential fields follow edits
   /// as they happen.
   /// </summary>
   private void directoryPath_KeyUp(object sender, KeyEventArgs e)
   {
      toggleImpersonateFields();
   }

   private void directoryPath_Leave(object sender, EventArgs e)
   {
      toggleImpersonateFields();
   }

   private void executeApplicationBrowseButton_Click(object sender, EventArgs e)
   {
      this.TopMost = false;

      if (executeApplicationDialog.ShowDialog() == DialogResult.OK)
      {
         executeApplicationTextbox.Text = executeApplicationDialog.FileName;
      }

      this.TopMost = Config.IsAlwaysOnTop();
   }

   private void soundFileBrowseButton_Click(object sender, EventArgs e)
   {
      this.TopMost = false;

      if (soundFileDialog.ShowDialog() == DialogResult.OK)
      {
         soundFileTextbox.Text = soundFileDialog.FileName;
      }

      this.TopMost = Config.IsAlwaysOnTop();
   }

   private void cancelButton_Click(object sender, EventArgs e)
   {
      Close();
   }

   /// <summary>
   /// Shared by both license buttons; on OK the licensed state is read again and the controls are
   /// refreshed.
   /// </summary>
   private void testExecuteButton_Click(object sender, EventArgs e)
   {
      this.TopMost = false;
      SettingsForm settingsDialog = new SettingsForm();
      if (settingsDialog.ShowDialog() == DialogResult.OK)
      {
         ToggleExecuteTextBox();
      }

      this.TopMost = Config.IsAlwaysOnTop();
   }

   private void ToggleExecuteTextBox()
   {
      // When licensed, the sound controls and the silent checkbox are enabled and the checkbox is
      // checked. Both license buttons are hidden. When unlicensed, everything is disabled and
      // unchecked and the buttons show.
      bool val = Config.IsLicensed();

      soundFileTextbox.Enabled =
      LoopSoundCheckBox.Enabled =
      soundFileBrowseButton.Enabled =
      executeSilentCheckbox.Enabled =
      executeSilentCheckbox.Checked = val;

      testExecuteButton.Visible =
      testExecuteButton2.Visible = !val;
   }

   private void toggleImpersonateFields()
   {
      string directoryPath = this.directoryPathTextbox.Text;
      // Ordinal prefix test on the untrimmed text. With a backslash separator, "\\server\share"
      // yields true, while "C:\data" or " \\server" yields false.
      bool val = directoryPath.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString() + System.IO.Path.DirectorySeparatorChar, StringComparison.Ordinal);

      includeEventUserCheckbox.Enabled =
      executeUsernameTextbox.Enabled =
      executePasswordTextbox.Enabled = val;
   }

   /// <summary>
   /// Returns null when the dialog closed in add mode without saving.
   /// </summary>
   public DirectoryMonitorItem GetItem()
   {
      return _monitorItem;
   }

   /// <summary>
   /// Disposing the container also disposes toolTip1, which was created with it.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   /// <summary>
   /// saveButton has DialogResult OK, so the form closes with OK after this handler returns.
   /// </summary>
   private void saveButton_Click(object sender, EventArgs e)
   {
      try
      {
         Cursor = Cursors.WaitCursor;

         DirectoryMonitorTypes monitorType = DirectoryMonitorTypes.None;

         // Each checked box ORs in its flag; for example, new files plus deletions gives NewFile |
         // Deleted, and no box checked leaves None.
         if (checkForNewFilesCheckbox.Checked || checkForModificationsCheckbox.Checked || checkForDeletionsCheckbox.Checked || checkForRenamesCheckbox.Checked)
         {
            if (checkForNewFilesCheckbox.Checked) monitorType |= DirectoryMonitorTypes.NewFile;
            if (checkForModificationsCheckbox.Checked) monitorType |= DirectoryMonitorTypes.Modified;
            if (checkForDeletionsCheckbox.Checked) monitorType |= DirectoryMonitorTypes.Deleted;
            if (checkForRenamesCheckbox.Checked) monitorType |= DirectoryMonitorTypes.Renamed;
         }

         // Only applies in edit mode; a blank or whitespace-only path shows the error message and
         // keeps the stored path.
         if (directoryPathTextbox.Text.Trim().Length == 0 && this._monitorItem != null)
         {
            MessageBoxHelper.ShowMessageBox(this, LocalizedStrings.InvalidDirectoryMessageTitle(), LocalizedStrings.DirectoryEmptyMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
            // Keeps the stored path, application, parameters, subdirectory, event-user and log
            // settings. It takes the event flags, execution options, delay, sound and credentials
            // from the form.
            this._monitorItem.EditItem(Owner, this._monitorItem.DirectoryPath, monitorType, this._monitorItem.ExecuteApplication, this._monitorItem.ExecuteApplicationParameters, this._monitorItem.IncludeSubdirectories,
            this._monitorItem.IncludeEventUser, this._monitorItem.LogFileName, executeSilentCheckbox.Checked, executeNoLogCheckbox.Checked, (short)executeDelay.Value, soundFileTextbox.Text, LoopSoundCheckBox.Checked, (executeUsernameTextbox.Enabled) ? executeUsernameTextbox.Text : string.Empty, (executePasswordTextbox.Enabled) ? executePasswordTextbox.Text : string.Empty);
         }
         else
         {
            // Path, application and parameters are trimmed, but the sound path and credentials are
            // passed as typed. Credentials become empty strings whenever their textboxes are
            // disabled.
            if (this._monitorItem == null)
            {
               this._monitorItem = new DirectoryMonitorItem(Owner, directoryPathTextbox.Text.Trim(), monitorType, executeApplicationTextbox.Text.Trim(), executeApplicationParametersTextbox.Text.Trim(), includeSubdirectoriesCheckbox.Checked, includeEventUserCheckbox.Checked, true, string.Empty, executeSilentCheckbox.Checked, executeNoLogCheckbox.Checked, (short)executeDelay.Value, soundFileTextbox.Text, LoopSoundCheckBox.Checked, (executeUsernameTextbox.Enabled) ? executeUsernameTextbox.Text : string.Empty, (executePasswordTextbox.Enabled) ? executePasswordTextbox.Text : string.Empty);
            }
            else
            {
               // Keeps the existing LogFileName; every other value comes from the form.
               this._monitorItem.EditItem(Owner, directoryPathTextbox.Text.Trim(), monitorType, executeApplicationTextbox.Text.Trim(), executeApplicationParametersTextbox.Text.Trim(), includeSubdirectoriesCheckbox.Checked, includeEventUserCheckbox.Checked, this._monitorItem.LogFileName, executeSilentCheckbox.Checked, executeNoLogCheckbox.Checked, (short)executeDelay.Value, soundFileTextbox.Text, LoopSoundCheckBox.Checked, (executeUsernameTextbox.Enabled) ? executeUsernameTextbox.Text : string.Empty, (executePasswordTextbox.Enabled) ? executePasswordTextbox.Text : string.Empty);
            }
         }
      }
      finally
      {
         // Runs even if the constructor or EditItem throws, so the wait cursor never sticks.
         Cursor = Cursors.Default;
      }
   }

   /// <summary>
   /// Builds the control tree. New-files and include-subdirectories start checked, the delay is
   /// capped at 900, and the password box masks input. Save and cancel are bound as the accept and
   /// cancel buttons. Load is wired to MonitorItemEditor_Load.
   /// </summary>
   private void InitializeComponent()
   {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorItemEditor));
      this.directoryPathLabel = new System.Windows.Forms.Label();
      this.browseButton = new System.Windows.Forms.Button();
      this.directoryPathTextbox = new System.Windows.Forms.TextBox();
      this.directoryPathDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.checkForNewFilesCheckbox = new System.Windows.Forms.CheckBox();
      this.checkForModificationsCheckbox = new System.Windows.Forms.CheckBox();
      this.checkForDeletionsCheckbox = new System.Windows.Forms.CheckBox();
      this.checkForRenamesCheckbox = new System.Windows.Forms.CheckBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.cancelButton = new System.Windows.Forms.Button();
      this.saveButton = new System.Windows.Forms.Button();
      this.includeSubdirectoriesCheckbox = new System.Windows.Forms.CheckBox();
      this.includeEventUserCheckbox = new System.Windows.Forms.CheckBox();
      this.executeApplicationBrowseButton = new System.Windows.Forms.Button();
      this.executeApplicationTextbox = new System.Windows.Forms.TextBox();
      this.testExecuteButton = new System.Windows.Forms.Button();
      this.executeSilentCheckbox = new System.Windows.Forms.CheckBox();
      this.soundFileBrowseButton = new System.Windows.Forms.Button();
      this.soundFileTextbox = new System.Windows.Forms.TextBox();
      this.testExecuteButton2 = new System.Windows.Forms.Button();
      this.LoopSoundCheckBox = new System.Windows.Forms.CheckBox();
      this.executeApplicationParametersTextbox = new System.Windows.Forms.TextBox();
      this.executeUsernameTextbox = new System.Windows.Forms.TextBox();
      this.executePasswordTextbox = new System.Windows.Forms.TextBox();
      this.executeNoLogCheckbox = new System.Windows.Forms.CheckBox();
      this.monitorEventsLabel = new System.Windows.Forms.Label();
      this.executeApplicationDialog = new System.Windows.Forms.OpenFileDialog();
      this.directoryGroupBox = new System.Windows.Forms.GroupBox();
      this.executeUsernameLabel = new System.Windows.Forms.Label();
      this.executePasswordLabel = new System.Windows.Forms.Label();
      this.monitorOptionsLabel = new System.Windows.Forms.Label();
      this.executeGroupBox = new System.Windows.Forms.GroupBox();
      this.executeApplicationParametersLabel = new System.Windows.Forms.Label();
      this.executeApplicationLabel = new System.Windows.Forms.Label();
      this.soundFileLabel = new System.Windows.Forms.Label();
      this.soundFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.monitorGroupBox = new System.Windows.Forms.GroupBox();
      this.soundGroupBox = new System.Windows.Forms.GroupBox();
      this.executeDelayLabel = new System.Windows.Forms.Label();
      this.executeDelay = new System.Windows.Forms.NumericUpDown();
      this.executeDelayUnitLabel = new System.Windows.Forms.Label();
      this.directoryGroupBox.SuspendLayout();
      this.executeGroupBox.SuspendLayout();
      this.monitorGroupBox.SuspendLayout();
      this.soundGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.executeDelay)).BeginInit();
      this.SuspendLayout();
      // 
      // directoryPathLabel
      // 
      resources.ApplyResources(this.directoryPathLabel, StringResources.GetResourceString(-1661643709));
      this.directoryPathLabel.Name = StringResources.GetResourceString(-1661643709);
      // 
      // browseButton
      // 
      resources.ApplyResources(this.browseButton, StringResources.GetResourceString(-1661643650));
      this.browseButton.Name = StringResources.GetResourceString(-1661643650);
      this.toolTip1.SetToolTip(this.browseButton, resources.GetString(StringResources.GetResourceString(-1661643669)));
      this.browseButton.UseVisualStyleBackColor = true;
      this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
      // 
      // directoryPathTextbox
      // 
      this.directoryPathTextbox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.directoryPathTextbox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
      resources.ApplyResources(this.directoryPathTextbox, StringResources.GetResourceString(-1661643329));
      this.directoryPathTextbox.Name = StringResources.GetResourceString(-1661643329);
      this.toolTip1.SetToolTip(this.directoryPathTextbox, resources.GetString(StringResources.GetResourceString(-1661643351)));
      this.directoryPathTextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.path_KeyPress);
      this.directoryPathTextbox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.directoryPath_KeyUp);
      this.directoryPathTextbox.Leave += new System.EventHandler(this.directoryPath_Leave);
      // 
      // directoryPathDialog
      // 
      resources.ApplyResources(this.directoryPathDialog, StringResources.GetResourceString(-1661637435));
      this.directoryPathDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
      // 
      // checkForNewFilesCheckbox
      // 
      resources.ApplyResources(this.checkForNewFilesCheckbox, StringResources.GetResourceString(-1661637377));
      this.checkForNewFilesCheckbox.Checked = true;
      this.checkForNewFilesCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkForNewFilesCheckbox.Name = StringResources.GetResourceString(-1661637377);
      this.toolTip1.SetToolTip(this.checkForNewFilesCheckbox, resources.GetString(StringResources.GetResourceString(-1661637484)));
      this.checkForNewFilesCheckbox.UseVisualStyleBackColor = true;
      // 
      // checkForModificationsCheckbox
      // 
      resources.ApplyResources(this.checkForModificationsCheckbox, StringResources.GetResourceString(-1661637451));
      this.checkForModificationsCheckbox.Name = StringResources.GetResourceString(-1661637451);
      this.toolTip1.SetToolTip(this.checkForModificationsCheckbox, resources.GetString(StringResources.GetResourceString(-1661637463)));
      this.checkForModificationsCheckbox.UseVisualStyleBackColor = true;
      // 
      // checkForDeletionsCheckbox
      // 
      resources.ApplyResources(this.checkForDeletionsCheckbox, StringResources.GetResourceString(-1661636747));
      this.checkForDeletionsCheckbox.Name = StringResources.GetResourceString(-1661636747);
      this.toolTip1.SetToolTip(this.checkForDeletionsCheckbox, resources.GetString(StringResources.GetResourceString(-1661636755)));
      this.checkForDeletionsCheckbox.UseVisualStyleBackColor = true;
      // 
      // checkForRenamesCheckbox
      // 
      resources.ApplyResources(this.checkForRenamesCheckbox, StringResources.GetResourceString(-1661636851));
      this.checkForRenamesCheckbox.Name = StringResources.GetResourceString(-1661636851);
      this.toolTip1.SetToolTip(this.checkForRenamesCheckbox, resources.GetString(StringResources.GetResourceString(-1661636805)));
      this.checkForRenamesCheckbox.UseVisualStyleBackColor = true;
      // 
      // toolTip1
      // 
      this.toolTip1.IsBalloon = true;
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.cancelButton, StringResources.GetResourceString(-1661636647));
      this.cancelButton.Name = StringResources.GetResourceString(-1661636647);
      this.toolTip1.SetToolTip(this.cancelButton, resources.GetString(StringResources.GetResourceString(-1661636662)));
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // saveButton
      // 
      this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.saveButton, StringResources.GetResourceString(-1661636625));
      this.saveButton.Name = StringResources.GetResourceString(-1661636625);
      this.toolTip1.SetToolTip(this.saveButton, resources.GetString(StringResources.GetResourceString(-1661636706)));
      this.saveButton.UseVisualStyleBackColor = true;
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // includeSubdirectoriesCheckbox
      // 
      resources.ApplyResources(this.includeSubdirectoriesCheckbox, StringResources.GetResourceString(-1661636687));
      this.includeSubdirectoriesCheckbox.Checked = true;
      this.includeSubdirectoriesCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.includeSubdirectoriesCheckbox.Name = StringResources.GetResourceString(-1661636687);
      this.toolTip1.SetToolTip(this.includeSubdirectoriesCheckbox, resources.GetString(StringResources.GetResourceString(-1661637027)));
      this.includeSubdirectoriesCheckbox.UseVisualStyleBackColor = true;
      // 
      // includeEventUserCheckbox
      // 
      resources.ApplyResources(this.includeEventUserCheckbox, StringResources.GetResourceString(-1661637023));
      this.includeEventUserCheckbox.Name = StringResources.GetResourceString(-1661637023);
      this.toolTip1.SetToolTip(this.includeEventUserCheckbox, resources.GetString(StringResources.GetResourceString(-1661637113)));
      this.includeEventUserCheckbox.UseVisualStyleBackColor = true;
      // 
      // executeApplicationBrowseButton
      // 
      resources.ApplyResources(this.executeApplicationBrowseButton, StringResources.GetResourceString(-1661637075));
      this.executeApplicationBrowseButton.Name = StringResources.GetResourceString(-1661637075);
      this.toolTip1.SetToolTip(this.executeApplicationBrowseButton, resources.GetString(StringResources.GetResourceString(-1661636903)));
      this.executeApplicationBrowseButton.UseVisualStyleBackColor = true;
      this.executeApplicationBrowseButton.Click += new System.EventHandler(this.executeApplicationBrowseButton_Click);
      // 
      // executeApplicationTextbox
      // 
      this.executeApplicationTextbox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.executeApplicationTextbox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
      resources.ApplyResources(this.executeApplicationTextbox, StringResources.GetResourceString(-1661636867));
      this.executeApplicationTextbox.Name = StringResources.GetResourceString(-1661636867);
      this.toolTip1.SetToolTip(this.executeApplicationTextbox, resources.GetString(StringResources.GetResourceString(-1661636888)));
      this.executeApplicationTextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.path_KeyPress);
      // 
      // testExecuteButton
      // 
      this.testExecuteButton.Image = LocalizedStrings.LicenseIcon();
      resources.ApplyResources(this.testExecuteButton, StringResources.GetResourceString(-1661636977));
      this.testExecuteButton.Name = StringResources.GetResourceString(-1661636977);
      this.toolTip1.SetToolTip(this.testExecuteButton, resources.GetString(StringResources.GetResourceString(-1661636936)));
      this.testExecuteButton.UseVisualStyleBackColor = true;
      this.testExecuteButton.Click += new System.EventHandler(this.testExecuteButton_Click);
      // 
      // executeSilentCheckbox
      // 
      resources.ApplyResources(this.executeSilentCheckbox, StringResources.GetResourceString(-1661640355));
      this.executeSilentCheckbox.Name = StringResources.GetResourceString(-1661640355);
      this.toolTip1.SetToolTip(this.executeSilentCheckbox, resources.GetString(StringResources.GetResourceString(-1661640376)));
      this.executeSilentCheckbox.UseVisualStyleBackColor = true;
      // 
      // soundFileBrowseButton
      // 
      resources.ApplyResources(this.soundFileBrowseButton, StringResources.GetResourceString(-1661640337));
      this.soundFileBrowseButton.Name = StringResources.GetResourceString(-1661640337);
      this.toolTip1.SetToolTip(this.soundFileBrowseButton, resources.GetString(StringResources.GetResourceString(-1661640423)));
      this.soundFileBrowseButton.UseVisualStyleBackColor = true;
      this.soundFileBrowseButton.Click += new System.EventHandler(this.soundFileBrowseButton_Click);
      // 
      // soundFileTextbox
      // 
      this.soundFileTextbox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.soundFileTextbox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
      resources.ApplyResources(this.soundFileTextbox, StringResources.GetResourceString(-1661640397));
      this.soundFileTextbox.Name = StringResources.GetResourceString(-1661640397);
      this.toolTip1.SetToolTip(this.soundFileTextbox, resources.GetString(StringResources.GetResourceString(-1661640404)));
      // 
      // testExecuteButton2
      // 
      this.testExecuteButton2.Image = LocalizedStrings.LicenseIcon();
      resources.ApplyResources(this.testExecuteButton2, StringResources.GetResourceString(-1661640255));
      this.testExecuteButton2.Name = StringResources.GetResourceString(-1661640255);
      this.toolTip1.SetToolTip(this.testExecuteButton2, resources.GetString(StringResources.GetResourceString(-1661640195)));
      this.testExecuteButton2.UseVisualStyleBackColor = true;
      this.testExecuteButton2.Click += new System.EventHandler(this.testExecuteButton_Click);
      // 
      // LoopSoundCheckBox
      // 
      resources.ApplyResources(this.LoopSoundCheckBox, StringResources.GetResourceString(-1661640303));
      this.LoopSoundCheckBox.Name = StringResources.GetResourceString(-1661640303);
      this.toolTip1.SetToolTip(this.LoopSoundCheckBox, resources.GetString(StringResources.GetResourceString(-1661640311)));
      this.LoopSoundCheckBox.UseVisualStyleBackColor = true;
      // 
      // executeApplicationParametersTextbox
      // 
      this.executeApplicationParametersTextbox.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString(StringResources.GetResourceString(-1661640279)),
            resources.GetString(StringResources.GetResourceString(-1661640607)),
            resources.GetString(StringResources.GetResourceString(-1661640648)),
            resources.GetString(StringResources.GetResourceString(-1661640461))});
      this.executeApplicationParametersTextbox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.executeApplicationParametersTextbox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      resources.ApplyResources(this.executeApplicationParametersTextbox, StringResources.GetResourceString(-1661640566));
      this.executeApplicationParametersTextbox.Name = StringResources.GetResourceString(-1661640566);
      this.toolTip1.SetToolTip(this.executeApplicationParametersTextbox, resources.GetString(StringResources.GetResourceString(-1661640533)));
      // 
      // executeUsernameTextbox
      // 
      resources.ApplyResources(this.executeUsernameTextbox, StringResources.GetResourceString(-1661639824));
      this.executeUsernameTextbox.Name = StringResources.GetResourceString(-1661639824);
      this.toolTip1.SetToolTip(this.executeUsernameTextbox, resources.GetString(StringResources.GetResourceString(-1661639826)));
      // 
      // executePasswordTextbox
      // 
      resources.ApplyResources(this.executePasswordTextbox, StringResources.GetResourceString(-1661639924));
      this.executePasswordTextbox.Name = StringResources.GetResourceString(-1661639924);
      this.toolTip1.SetToolTip(this.executePasswordTextbox, resources.GetString(StringResources.GetResourceString(-1661639878)));
      this.executePasswordTextbox.UseSystemPasswordChar = true;
      // 
      // executeNoLogCheckbox
      // 
      resources.ApplyResources(this.executeNoLogCheckbox, StringResources.GetResourceString(-1661639720));
      this.executeNoLogCheckbox.Name = StringResources.GetResourceString(-1661639720);
      this.toolTip1.SetToolTip(this.executeNoLogCheckbox, resources.GetString(StringResources.GetResourceString(-1661639692)));
      this.executeNoLogCheckbox.UseVisualStyleBackColor = true;
      // 
      // monitorEventsLabel
      // 
      resources.ApplyResources(this.monitorEventsLabel, StringResources.GetResourceString(-1661639704));
      this.monitorEventsLabel.Name = StringResources.GetResourceString(-1661639704);
      // 
      // executeApplicationDialog
      // 
      resources.ApplyResources(this.executeApplicationDialog, StringResources.GetResourceString(-1661639782));
      // 
      // directoryGroupBox
      // 
      this.directoryGroupBox.Controls.Add(this.executePasswordTextbox);
      this.directoryGroupBox.Controls.Add(this.executeUsernameTextbox);
      this.directoryGroupBox.Controls.Add(this.executeUsernameLabel);
      this.directoryGroupBox.Controls.Add(this.executePasswordLabel);
      this.directoryGroupBox.Controls.Add(this.directoryPathLabel);
      this.directoryGroupBox.Controls.Add(this.directoryPathTextbox);
      this.directoryGroupBox.Controls.Add(this.browseButton);
      resources.ApplyResources(this.directoryGroupBox, StringResources.GetResourceString(-1661639746));
      this.directoryGroupBox.Name = StringResources.GetResourceString(-1661639746);
      this.directoryGroupBox.TabStop = false;
      // 
      // executeUsernameLabel
      // 
      resources.ApplyResources(this.executeUsernameLabel, StringResources.GetResourceString(-1661640105));
      this.executeUsernameLabel.Name = StringResources.GetResourceString(-1661640105);
      // 
      // executePasswordLabel
      // 
      resources.ApplyResources(this.executePasswordLabel, StringResources.GetResourceString(-1661640125));
      this.executePasswordLabel.Name = StringResources.GetResourceString(-1661640125);
      // 
      // monitorOptionsLabel
      // 
      resources.ApplyResources(this.monitorOptionsLabel, StringResources.GetResourceString(-1661640065));
      this.monitorOptionsLabel.Name = StringResources.GetResourceString(-1661640065);
      // 
      // executeGroupBox
      // 
      this.executeGroupBox.Controls.Add(this.executeDelayUnitLabel);
      this.executeGroupBox.Controls.Add(this.executeDelay);
      this.executeGroupBox.Controls.Add(this.executeDelayLabel);
      this.executeGroupBox.Controls.Add(this.executeNoLogCheckbox);
      this.executeGroupBox.Controls.Add(this.executeApplicationParametersTextbox);
      this.executeGroupBox.Controls.Add(this.executeApplicationParametersLabel);
      this.executeGroupBox.Controls.Add(this.testExecuteButton);
      this.executeGroupBox.Controls.Add(this.executeSilentCheckbox);
      this.executeGroupBox.Controls.Add(this.executeApplicationBrowseButton);
      this.executeGroupBox.Controls.Add(this.executeApplicationTextbox);
      this.executeGroupBox.Controls.Add(this.executeApplicationLabel);
      resources.ApplyResources(this.executeGroupBox, StringResources.GetResourceString(-1661640088));
      this.executeGroupBox.Name = StringResources.GetResourceString(-1661640088);
      this.executeGroupBox.TabStop = false;
      // 
      // executeApplicationParametersLabel
      // 
      resources.ApplyResources(this.executeApplicationParametersLabel, StringResources.GetResourceString(-1661645742));
      this.executeApplicationParametersLabel.Name = StringResources.GetResourceString(-1661645742);
      // 
      // executeApplicationLabel
      // 
      resources.ApplyResources(this.executeApplicationLabel, StringResources.GetResourceString(-1661645631));
      this.executeApplicationLabel.Name = StringResources.GetResourceString(-1661645631);
      // 
      // soundFileLabel
      // 
      resources.ApplyResources(this.soundFileLabel, StringResources.GetResourceString(-1661640179));
      this.soundFileLabel.Name = StringResources.GetResourceString(-1661640179);
      // 
      // soundFileDialog
      // 
      resources.ApplyResources(this.soundFileDialog, StringResources.GetResourceString(-1661640144));
      // 
      // monitorGroupBox
      // 
      this.monitorGroupBox.Controls.Add(this.includeEventUserCheckbox);
      this.monitorGroupBox.Controls.Add(this.monitorEventsLabel);
      this.monitorGroupBox.Controls.Add(this.monitorOptionsLabel);
      this.monitorGroupBox.Controls.Add(this.checkForRenamesCheckbox);
      this.monitorGroupBox.Controls.Add(this.checkForDeletionsCheckbox);
      this.monitorGroupBox.Controls.Add(this.includeSubdirectoriesCheckbox);
      this.monitorGroupBox.Controls.Add(this.checkForModificationsCheckbox);
      this.monitorGroupBox.Controls.Add(this.checkForNewFilesCheckbox);
      resources.ApplyResources(this.monitorGroupBox, StringResources.GetResourceString(-1661640150));
      this.monitorGroupBox.Name = StringResources.GetResourceString(-1661640150);
      this.monitorGroupBox.TabStop = false;
      // 
      // soundGroupBox
      // 
      this.soundGroupBox.Controls.Add(this.soundFileLabel);
      this.soundGroupBox.Controls.Add(this.soundFileTextbox);
      this.soundGroupBox.Controls.Add(this.testExecuteButton2);
      this.soundGroupBox.Controls.Add(this.LoopSoundCheckBox);
      this.soundGroupBox.Controls.Add(this.soundFileBrowseButton);
      resources.ApplyResources(this.soundGroupBox, StringResources.GetResourceString(-1661639974));
      this.soundGroupBox.Name = StringResources.GetResourceString(-1661639974);
      this.soundGroupBox.TabStop = false;
      // 
      // executeDelayLabel
      // 
      resources.ApplyResources(this.executeDelayLabel, StringResources.GetResourceString(-1661639990));
      this.executeDelayLabel.Name = StringResources.GetResourceString(-1661639990);
      this.toolTip1.SetToolTip(this.executeDelayLabel, resources.GetString(StringResources.GetResourceString(-1661639965)));
      // 
      // executeDelay
      // 
      resources.ApplyResources(this.executeDelay, StringResources.GetResourceString(-1661640064));
      this.executeDelay.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            0});
      this.executeDelay.Name = StringResources.GetResourceString(-1661640064);
      this.toolTip1.SetToolTip(this.executeDelay, resources.GetString(StringResources.GetResourceString(-1661640005)));
      // 
      // executeDelayUnitLabel
      // 
      resources.ApplyResources(this.executeDelayUnitLabel, StringResources.GetResourceString(-1661639334));
      this.executeDelayUnitLabel.Name = StringResources.GetResourceString(-1661639334);
      this.toolTip1.SetToolTip(this.executeDelayUnitLabel, resources.GetString(StringResources.GetResourceString(-1661639309)));
      // 
      // MonitorItemEditor
      // 
      this.AcceptButton = this.saveButton;
      resources.ApplyResources(this, StringResources.GetResourceString(-1661645545));
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.soundGroupBox);
      this.Controls.Add(this.monitorGroupBox);
      this.Controls.Add(this.executeGroupBox);
      this.Controls.Add(this.directoryGroupBox);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.saveButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = StringResources.GetResourceString(-1661639408);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.MonitorItemEditor_Load);
      this.directoryGroupBox.ResumeLayout(false);
      this.directoryGroupBox.PerformLayout();
      this.executeGroupBox.ResumeLayout(false);
      this.executeGroupBox.PerformLayout();
      this.monitorGroupBox.ResumeLayout(false);
      this.monitorGroupBox.PerformLayout();
      this.soundGroupBox.ResumeLayout(false);
      this.soundGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.executeDelay)).EndInit();
      this.ResumeLayout(false);
   }
}
