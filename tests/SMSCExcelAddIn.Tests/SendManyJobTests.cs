/*
 * Drives the send on a selection of several columns through HostForm: "SMS Senden" first opens
 * frmDataView, whose lvData headers show each column's type, and then the send form. Ui.Run
 * answers each dialog in turn, and the tests then check what GatewayFixture.TakeMessages returns,
 * the log file in the temp folder, and the colours and comments left on the sheet. The fixture is
 * shared across the "Gateway" collection, so the constructor empties its message buffer first and
 * each later TakeMessages holds only this test's messages.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelHost;
using SMSCExcelAddIn.BusinessLogic;
using Xunit;

namespace SMSCExcelAddIn.Tests
{
    /// <summary>"SMS Senden" on several columns: the data view, then one job per row.</summary>
    [Collection("Gateway")]
    public class SendManyJobTests
    {
        private readonly GatewayFixture gateway;

        public SendManyJobTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            gateway.TakeMessages();
        }

        private static string[] Headers(Form dataView)
        {
            return Ui.Find<ListView>(dataView, "lvData").Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
        }

        [Fact]
        public void Rows_go_one_job_each_and_the_rejected_row_is_marked()
        {
            Ui.SetAccount("2002", "geheim"); // credit for two messages
            string log = Path.Combine(Path.GetTempPath(), "SMSCreator4ExcelAddIn_Log.txt");
            File.Delete(log);
            // The first line is a header row, so A1:C4 gives three data rows, and the "SMS-Text"
            // header comes back as the SMSText type.
            HostForm host = Ui.OpenHost(new[] { "Handynummer;Vorname;SMS-Text", "0170 1111111;Anna;Hallo #VORNAME#!",
                "0170 2222222;Ben;Tschüss #VORNAME#!", "0170 3333333;Clara;Hallo #VORNAME#?" }, "A1:C4");
            string[] headers = null;
            // Dialog order: data view (headers read, then Next), send form, Yes to the
            // confirmation, result form closed with Cancel.
            Ui.Run(() => Ui.Press(host, "SMS Senden"),
                f =>
                {
                    headers = Headers(f);
                    Ui.Click(f, "butNext");
                },
                f => Ui.Click(f, "butSend"),
                Ui.Yes,
                f => Ui.Click(f, "butCancel"));

            Assert.Equal(new[] { "Handynummer", "Vorname", "SMSText" }, headers);
            string[] messages = gateway.TakeMessages();
            // Field 3 is the number, normalized with the country code 49 from SetAccount, and
            // field 5 the text with #VORNAME# filled per row; account 2002 has credit for two
            // messages, so only the first two rows arrive.
            Assert.Equal(new[] { "+491701111111 Hallo Anna!", "+491702222222 Tschüss Ben!" },
                messages.Select(m => m.Split('\t')[3] + " " + m.Split('\t')[5]));
            // Field 0 is the job ID; different IDs show that each row went as its own job.
            Assert.NotEqual(messages[0].Split('\t')[0], messages[1].Split('\t')[0]);
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(4, lines.Length);
            // The last log line belongs to the refused third row: the error, the number and the
            // row's placeholder values.
            Assert.Equal("Fehler,NotEnoughCredit;+491703333333;VORNAME=Clara", lines[3]);

            // The refused row A4:C4 is coloured red and its first cell gets the error as a
            // comment, while accepted row A3:C3 keeps no colour.
            Assert.Equal(ColorTranslator.ToOle(Color.Red), host.Sheet.get_Range("A4", "C4").Interior.Color);
            Assert.Equal("NotEnoughCredit", host.Sheet.get_Range("A4").Comment.Text());
            Assert.Null(host.Sheet.get_Range("A3", "C3").Interior.Color);
            host.Close();
        }

        [Fact]
        public void Fixed_line_rows_under_German_culture_go_at_the_given_time()
        {
            Ui.SetAccount("1001", "geheim");
            HostForm host = Ui.OpenHost(new[] { "Handynummer;SMS-Text", "0170 1111111;Hallo", "0170 2222222;Tschüss" }, "A1:B3");
            // Under de-DE the date "24.12.2026" parses as 24 December; index 4 of cbSMSType is the
            // type that takes a sender and send time, here on the send form reached after the data
            // view's Next.
            Ui.InCulture("de-DE", () => Ui.Run(() => Ui.Press(host, "SMS Senden"),
                f => Ui.Click(f, "butNext"),
                f =>
                {
                    Ui.Find<ComboBox>(f, "cbSMSType").SelectedIndex = 4;
                    Ui.Find<TextBox>(f, "txtSender").Text = "0301234";
                    Ui.Find<TextBox>(f, "txtSendDate").Text = "24.12.2026";
                    Ui.Find<TextBox>(f, "txtSendTime").Text = "10:30";
                    Ui.Click(f, "butSend");
                },
                Ui.Yes,
                f => Ui.Click(f, "butCancel")));
            host.Close();

            // Field 4 holds the send time as yyyy-MM-dd HH:mm:ss, whatever culture it was entered
            // in.
            Assert.Equal(new[] { "+491701111111 2026-12-24 10:30:00 Hallo", "+491702222222 2026-12-24 10:30:00 Tschüss" },
                gateway.TakeMessages().Select(m => m.Split('\t')[3] + " " + m.Split('\t')[4] + " " + m.Split('\t')[5]));
        }

        [Fact]
        public void Data_view_stays_open_until_one_column_holds_the_numbers()
        {
            Ui.SetAccount("2002", "geheim");
            HostForm host = Ui.OpenHost(new[] { "0170 1111111;Anna" }, "A1:B1");
            string[] headers = null;
            // With no header naming a column type, Next finds no Handynummer column and warns;
            // after Ok the data view is on top again as the third dialog, where column 1 is typed
            // Vorname and the view is cancelled.
            string[] seen = Ui.Run(() => Ui.Press(host, "SMS Senden"),
                f => Ui.Click(f, "butNext"),
                Ui.Ok,
                f =>
                {
                    Ui.Find<ComboBox>(f, "cbColumn").SelectedIndex = 1;
                    Ui.Find<ComboBox>(f, "cbColumnType").SelectedItem = ColumnType.Vorname;
                    Ui.Click(f, "butSetType");
                    headers = Headers(f);
                    Ui.Click(f, "butCancel");
                }).ToArray();
            host.Close();

            Assert.Contains("Bitte ordnen Sie genau einer Spalte den Typ Handynummer zu!", seen[1]);
            Assert.Equal("frmDataView", seen[2]);
            // Setting a type changes only the chosen column's header; column 0 stays None, and
            // cancelling sends nothing.
            Assert.Equal(new[] { "None", "Vorname" }, headers);
            Assert.Empty(gateway.TakeMessages());
        }
    }
}
