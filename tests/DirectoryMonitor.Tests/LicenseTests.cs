using System;
using System.Windows.Forms;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using SyroNor.Utils.DirectoryMonitor.Properties;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void LicenseDialogRefusesAnEmptyEmailAndStoresNothing()
    {
        TestSupport.ResetAndMakeFolder();
        using (var dialog = new SettingsForm())
        {
            var email = TestSupport.Field<TextBox>(dialog, "emailTextBox");
            email.Text = "   ";
            TestSupport.Field<TextBox>(dialog, "licenseKeyTextBox").Text = "SOME-KEY";
            TestSupport.Call(TestSupport.Field<Button>(dialog, "okButton"), "OnClick", EventArgs.Empty);

            Assert.NotEqual(string.Empty, TestSupport.Field<ErrorProvider>(dialog, "errorProvider").GetError(email));
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            Assert.False(dialog.HasChanges());
        }
        Assert.Equal(string.Empty, Config.GetLicenseKey());
    }

    [Fact]
    public void WrongKeyLeavesTheProgramUnlicensedAndKeepsItsLicensedOptionsOff()
    {
        TestSupport.ResetAndMakeFolder();
        Config.SaveLicense(" User@Example.com ", "WRONG-KEY");

        Assert.Equal("user@example.com", Config.GetLicenseEmail());
        Assert.False(Config.IsLicensed());
        Assert.False(Config.IsFreeLicense());

        Config.SaveOptions(false, false, false, false, 2, false, 180, false, 24, true, true, false, false, string.Empty, string.Empty, false, false, 1000, true, false);

        Assert.False(Settings.Default.RunAsService);
        Assert.False(Config.IsRunAsService());
        using (var dialog = new SettingsDialog())
        {
            TestSupport.Call(dialog, "OnLoad", EventArgs.Empty);
            Assert.False(TestSupport.Field<CheckBox>(dialog, "chkRunAsService").Enabled);
        }
    }
}
