/*
 * Drives the send on a selection within one column: "SMS Senden" opens the send form, whose lvRec
 * lists the numbers found in the cells, and after Send and Yes a result form shows the job IDs in
 * labInfo. Gateway messages are tab-separated lines read back by field: 0 job ID, 1 SMS type, 2
 * sender, 3 number, 4 send time, 5 text. The constructor sets account 1001 with credit 100 and
 * empties messages left by earlier tests of the shared "Gateway" collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExcelHost;
using SMSCExcelAddIn.BusinessLogic.Helper;
using Xunit;

namespace SMSCExcelAddIn.Tests
{
    /// <summary>"SMS Senden" on a selection of one column: one job to all its numbers.</summary>
    [Collection("Gateway")]
    public class SendOneJobTests
    {
        private readonly GatewayFixture gateway;

        public SendOneJobTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            Ui.SetAccount("1001", "geheim");
            gateway.TakeMessages();
        }

        private static string Column(string message, int index)
        {
            return message.Split('\t')[index];
        }

        [Fact]
        public void One_column_sends_one_job_to_its_formatted_numbers()
        {
            // "0170-1234567" normalizes to the same number as the first cell and "keine Nummer" is
            // no number, so the form lists only two recipients; "(0)" after +49 is dropped.
            HostForm host = Ui.OpenHost(new[] { "0170 1234567", "+49 (0)171 2345678", "0170-1234567", "keine Nummer" }, "A1:A4");
            string[] listed = null;
            string info = null;
            Ui.Run(() => Ui.Press(host, "SMS Senden"),
                f =>
                {
                    listed = Ui.Find<ListView>(f, "lvRec").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    Ui.Find<TextBox>(f, "txtMsg").Text = "Ihr Termin ist morgen.";
                    Ui.Click(f, "butSend");
                },
                Ui.Yes,
                f =>
                {
                    info = Ui.Find<Label>(f, "labInfo").Text;
                    Ui.Click(f, "butCancel");
                });
            host.Close();

            Assert.Equal(new[] { "+491701234567", "+491712345678" }, listed);
            string[] messages = gateway.TakeMessages();
            Assert.Equal(listed, messages.Select(m => Column(m, 3)));
            Assert.All(messages, m => Assert.Equal("Standard", Column(m, 1)));
            Assert.All(messages, m => Assert.Equal("Ihr Termin ist morgen.", Column(m, 5)));
            // Both messages share field 0, so all numbers went in one job, and labInfo names that
            // single job ID.
            Assert.Equal(Column(messages[0], 0), Column(messages[1], 0));
            Assert.Equal("der Auftrag wurde angenommen JobID:" + Column(messages[0], 0), info);
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("de-DE")]
        public void Fixed_line_type_sends_each_number_as_its_own_job_at_the_given_time(string culture)
        {
            // The theory runs under en-US and de-DE, and the date is written with
            // ToShortDateString inside InCulture, so the form must read it in the user's own date
            // format.
            HostForm host = Ui.OpenHost(new[] { "0170 1234567", "0171 2345678" }, "A1:A2");
            string info = null;
            Ui.InCulture(culture, () => Ui.Run(() => Ui.Press(host, "SMS Senden"),
                f =>
                {
                    // Index 4 is the type the gateway reports as PSTNFixedLine, sent with the
                    // number in txtSender as sender.
                    Ui.Find<ComboBox>(f, "cbSMSType").SelectedIndex = 4;
                    Ui.Find<TextBox>(f, "txtSender").Text = "0301234";
                    Ui.Find<TextBox>(f, "txtSendDate").Text = new DateTime(2026, 12, 24).ToShortDateString();
                    Ui.Find<TextBox>(f, "txtSendTime").Text = "10:30";
                    Ui.Find<TextBox>(f, "txtMsg").Text = "Frohe Weihnachten";
                    Ui.Click(f, "butSend");
                },
                Ui.Yes,
                f =>
                {
                    info = Ui.Find<Label>(f, "labInfo").Text;
                    Ui.Click(f, "butCancel");
                }));
            host.Close();

            string[] messages = gateway.TakeMessages();
            Assert.Equal(new[] { "+491701234567", "+491712345678" }, messages.Select(m => Column(m, 3)));
            Assert.All(messages, m => Assert.Equal("PSTNFixedLine", Column(m, 1)));
            Assert.All(messages, m => Assert.Equal("0301234", Column(m, 2)));
            Assert.All(messages, m => Assert.Equal("2026-12-24 10:30:00", Column(m, 4)));
            // Each number gets its own job ID, and labInfo lists every ID followed by a space.
            Assert.NotEqual(Column(messages[0], 0), Column(messages[1], 0));
            Assert.Equal("die Aufträge wurde angenommen JobIDs:" + Column(messages[0], 0) + " " + Column(messages[1], 0) + " ", info);
        }

        [Fact]
        public void Dollar_sign_is_counted_as_its_GSM_code()
        {
            // "$" is a single code 2 in the GSM 7-bit default alphabet, so it counts as one byte.
            Assert.Equal(new byte[] { 2 }, GsmChar.ConvertISO88591StringToGSM7Byte("$"));
        }

        [Fact]
        public void Empty_selection_only_warns()
        {
            // Column B of this sheet is empty, so the add-in only shows the warning and opens no
            // send form; Run expects exactly this one dialog.
            HostForm host = Ui.OpenHost(new[] { "0170 1234567" }, "B1:B3");
            string[] seen = Ui.Run(() => Ui.Press(host, "SMS Senden"), Ui.Ok).ToArray();
            host.Close();
            Assert.Contains("Es wurden keine Zellen markiert!", seen[0]);
        }
    }
}
