using System.Windows.Forms;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void StartFindsNoLicenceAndActivationRefusesKeys()
    {
        Assert.False(LicenseHolder.Check());
        using (var form = new ActivationForm())
        {
            form.Show();
            var activate = Helpers.Field<Button>(form, "activateButton");
            Helpers.CloseMessageBoxAndClick(activate);
            Assert.Empty(form.LicenseKeys);
            Helpers.Field<TextBox>(form, "keyTextBox").Text = "ABCD-1234";
            Helpers.CloseMessageBoxAndClick(activate);
            Assert.Contains("can't be activated", Helpers.Field<string>(form, "_message"));
            Helpers.Field<Button>(form, "closeButton").PerformClick();
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
    }
}
