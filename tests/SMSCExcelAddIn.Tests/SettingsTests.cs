/*
 * Drives frmOption through ShowOption: Save first checks the entered serial and password against
 * the gateway, and only on acceptance writes them to the SMSCAccount singleton and to the registry
 * under the current user. A refusal shows a message and leaves the dialog open for another try.
 * The support dialog shows the stored serial, and a country code or proxy port that is no number
 * is refused before saving.
 */
using System;
using System.Windows.Forms;
using Dalmemex.Libraries.ObjTools;
using Microsoft.Win32;
using SMSCExcelAddIn.BusinessLogic.Config;
using SMSCExcelAddIn.Forms;
using Xunit;

namespace SMSCExcelAddIn.Tests
{
    /// <summary>"Einstellungen": the account is stored only once the gateway accepts it.</summary>
    [Collection("Gateway")]
    public class SettingsTests
    {
        [Fact]
        public void Account_is_stored_encrypted_once_the_gateway_accepts_it()
        {
            Ui.SetAccount("", "");
            SMSCAccount account = Singleton<SMSCAccount>.UniqueInstance;
            string serialAfterRefusal = null;
            DialogResult result = DialogResult.None;
            string[] seen = Ui.Run(() => result = new frmOption().ShowOption(),
                f =>
                {
                    Ui.Find<TextBox>(f, "txtSerial").Text = "1001";
                    Ui.Find<TextBox>(f, "txtPassword").Text = "falsch";
                    Ui.Find<TextBox>(f, "txtCountryCode").Text = "43";
                    Ui.Click(f, "butSave");
                },
                Ui.Ok,
                f =>
                {
                    // Read while the dialog is still open after the refusal; the serial is still
                    // empty, so nothing was stored.
                    serialAfterRefusal = account.Serial;
                    Ui.Find<TextBox>(f, "txtPassword").Text = "geheim";
                    Ui.Click(f, "butSave");
                }).ToArray();

            Assert.Contains("Die Zugangsdaten wurden nicht angenommen!", seen[1]);
            Assert.Equal("", serialAfterRefusal);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("1001", account.Serial);
            Assert.Equal(43, account.CountryCode);
            // The registry value differs from the plain password and decodes as base64, while
            // account.Password gives the plain password back.
            string stored = (string)Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Dalmemex\SMSCreator\ExcelToSMSCreator").GetValue("Password");
            Assert.NotEqual("geheim", stored);
            Assert.NotEmpty(Convert.FromBase64String(stored));
            Assert.Equal("geheim", account.Password);

            string shownSerial = null;
            // A second ShowOption: butSupport opens a further dialog whose lblSerial shows the
            // stored serial; it is cancelled, then the options dialog.
            Ui.Run(() => new frmOption().ShowOption(),
                f => Ui.Click(f, "butSupport"),
                f =>
                {
                    shownSerial = Ui.Find<Label>(f, "lblSerial").Text;
                    Ui.Click(f, "butCancel");
                },
                f => Ui.Click(f, "butCancel"));
            Assert.Equal("1001", shownSerial);
        }

        [Fact]
        public void Country_code_or_port_that_is_no_number_is_refused()
        {
            Ui.SetAccount("", "");
            string[] seen = Ui.Run(() => new frmOption().ShowOption(),
                f =>
                {
                    // Only the port is not a number; the warning covers country code and port
                    // alike, and the dialog stays open for Cancel.
                    Ui.Find<TextBox>(f, "txtProxyPort").Text = "achtzig";
                    Ui.Click(f, "butSave");
                },
                Ui.Ok,
                f => Ui.Click(f, "butCancel")).ToArray();
            Assert.Contains("müssen Zahlen sein", seen[1]);
        }
    }
}
