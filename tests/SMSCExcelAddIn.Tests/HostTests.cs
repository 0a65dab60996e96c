using System.Linq;
using System.Windows.Forms;
using ExcelHost;
using Microsoft.Office.Core;
using Xunit;

namespace SMSCExcelAddIn.Tests
{
    /// <summary>The add-in loaded in the stand-in Excel, as Excel loads it.</summary>
    [Collection("Gateway")]
    public class HostTests
    {
        /// <summary>With no account, "SMS Senden" asks for it, and "Einstellungen" opens the settings.</summary>
        private static void AssertBothButtonsReachTheAddIn(HostForm host)
        {
            Assert.Equal(new[] { "SMS Senden", "Einstellungen" }, host.Bar.Controls.Cast<Control>().Select(b => b.Text));
            string[] seen = Ui.Run(() => Ui.Press(host, "SMS Senden"), Ui.Ok).ToArray();
            Assert.Contains("Bitte geben Sie unter Einstellungen erst die Zugangsdaten ein!", seen[0]);
            seen = Ui.Run(() => Ui.Press(host, "Einstellungen"), f => Ui.Click(f, "butCancel")).ToArray();
            Assert.Equal(new[] { "frmOption" }, seen);
        }

        [Fact]
        public void Ribbon_from_version_12_has_both_buttons_wired_to_the_add_in()
        {
            Ui.SetAccount("", "");
            HostForm host = Ui.OpenHost(new[] { "0170 1234567" }, "A1", "14.0");
            AssertBothButtonsReachTheAddIn(host);
            host.Close();
        }

        [Fact]
        public void Standard_bar_before_version_12_has_both_buttons_until_shutdown()
        {
            Ui.SetAccount("", "");
            HostForm host = null;
            // Mono can't turn a bitmap into a button picture, and the add-in says so once per button.
            string[] seen = Ui.Run(() => host = Ui.OpenHost(new[] { "0170 1234567" }, "A1", "11.0"), Ui.Ok, Ui.Ok).ToArray();
            Assert.All(seen, s => Assert.Contains("NotImplementedException", s));
            CommandBarControls controls = host.Excel.CommandBars["Standard"].Controls;
            Assert.Equal(new[] { "senden", "config" }, controls.Cast<CommandBarButton>().Select(b => b.Tag));
            AssertBothButtonsReachTheAddIn(host);

            host.Close();
            Assert.Empty(controls.Cast<CommandBarButton>());
            Assert.Throws<System.ArgumentException>(() => host.Excel.CommandBars["Standard"]);
        }
    }
}
