/*
 * Wraps an edit box in a customizable file dialog and keeps its text in the base control. ApplyTo
 * adds the box with the stored text, keeps the dialog and clears the loaded flag. While that flag
 * is false, GetText first copies the dialog's current text into the base. SetText writes to the
 * attached dialog, if there is one, and then to the base.
 */
using Microsoft.WindowsAPICodePack.Dialogs;

public sealed class EditBoxControl : DialogControl
{
    #region Fields

    private IFileDialogCustomize _myDialog;

    private bool _isTextLoaded;

    #endregion

    #region Constructors

    public EditBoxControl()
        : base(string.Empty)
    {
    }

    public EditBoxControl(string fileName)
        : base(fileName)
    {
    }

    public EditBoxControl(string fileName, string editControlText)
        : base(fileName, editControlText)
    {
    }

    #endregion

    #region Text

    internal bool IsTextLoaded()
    {
        return this._isTextLoaded;
    }

    internal void SetTextLoaded(bool value)
    {
        this._isTextLoaded = value;
    }

    public override string GetText()
    {
        if (!this.IsTextLoaded())
        {
            // Pulls in what the user typed in the dialog; with no dialog attached, the stored text
            // stays as it is.
            ReadTextFromDialog();
        }
        return base.GetText();
    }

    public override void SetText(string value)
    {
        if (this._myDialog != null)
        {
            this._myDialog.SetEditBoxText(fileNameControlId, value);
        }
        base.SetText(value);
    }

    #endregion

    #region Internal methods

    internal override void ApplyTo(IFileDialogCustomize fdc)
    {
        fdc.AddEditBox(fileNameControlId, GetText());
        _myDialog = fdc;
        this.RaiseStateChanged();
        this.SetTextLoaded(false);
    }

    internal void ReadTextFromDialog()
    {
        if (this._myDialog != null)
        {
            string text;
            this._myDialog.GetEditBoxText(fileNameControlId, out text);
            base.SetText(text);
        }
    }

    #endregion
}
