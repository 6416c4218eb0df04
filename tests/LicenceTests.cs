using System.Windows.Forms;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void StartFindsNoLicenceSoActivationIsNeeded()
    {
        Assert.False(LicenseHolder.Check());
        Assert.False(LicenseState.IsLicensed);
    }

    [Fact]
    public void ActivationRefusesKeysAndGivesOfflineRequest()
    {
        LicenseHolder.Check();
        using (var form = new ActivationForm())
        {
            form.Show();
            var key = Helpers.Field<TextBox>(form, "keyTextBox");
            var activate = Helpers.Field<Button>(form, "activateButton");
            Helpers.CloseMessageBoxes(form);
            activate.PerformClick();
            Assert.Empty(form.LicenseKeys);
            key.Text = "ABCD-1234";
            Helpers.CloseMessageBoxes(form);
            activate.PerformClick();
            Assert.Equal(new[] { "ABCD-1234" }, form.LicenseKeys);
            Assert.Contains("can't be activated", Helpers.Field<string>(form, "_message"));
            Assert.False(LicenseState.IsLicensed);
            Helpers.Field<RadioButton>(form, "offlineRadioButton").Checked = true;
            Helpers.CloseMessageBoxes(form);
            activate.PerformClick();
            Assert.Contains("ABCD-1234", Helpers.Field<TextBox>(form, "requestTextBox").Text);
            Helpers.Field<Button>(form, "closeButton").PerformClick();
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
    }
}
