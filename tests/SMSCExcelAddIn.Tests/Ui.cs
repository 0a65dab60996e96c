using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalmemex.Libraries.ObjTools;
using ExcelHost;
using SMSCExcelAddIn.BusinessLogic.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SMSCExcelAddIn.Tests
{
    /// <summary>
    /// Answers the dialogs that an action opens, as a user would: whenever a new modal dialog is on
    /// top, the next step acts on it.
    /// </summary>
    public static class Ui
    {
        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;

        /// <summary>Runs the action and gives what each dialog showed: a message box its
        /// caption and text, a form its name.</summary>
        public static List<string> Run(Action action, params Action<Form>[] steps)
        {
            List<string> seen = new List<string>();
            List<string> faults = new List<string>();
            Form last = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null || (top == last && DateTime.Now < deadline))
                    return;
                last = top;
                string shown = Describe(top);
                if (seen.Count >= steps.Length || DateTime.Now >= deadline)
                {
                    faults.Add("unexpected dialog " + shown);
                    top.DialogResult = DialogResult.Cancel;
                    return;
                }
                seen.Add(shown);
                Action<Form> step = steps[seen.Count - 1];
                // Posted, so that a dialog which the step opens runs its loop outside this tick.
                top.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        step(top);
                    }
                    catch (Exception ex)
                    {
                        faults.Add(shown + ": " + ex);
                        top.DialogResult = DialogResult.Cancel;
                    }
                }));
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Empty(faults);
            Assert.Equal(steps.Length, seen.Count);
            return seen;
        }

        private static string Describe(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? form.Text + ": " + text.GetValue(form) : form.Name;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>Runs the action under the culture that a user's Windows is set to.</summary>
        public static void InCulture(string name, Action action)
        {
            CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
            }
        }

        /// <summary>Opens the stand-in Excel on a sheet of ";"-separated lines, with the add-in loaded.</summary>
        public static HostForm OpenHost(string[] lines, string selection, string version = "14.0")
        {
            string csv = Path.GetTempFileName();
            File.WriteAllLines(csv, lines);
            HostForm host = new HostForm(csv, selection, version);
            host.Show();
            return host;
        }

        public static void Press(HostForm host, string caption)
        {
            host.Bar.Controls.Cast<Button>().Single(b => b.Text == caption).PerformClick();
        }

        /// <summary>Stores the account as the settings dialog does, and no own proxy.</summary>
        public static void SetAccount(string serial, string password)
        {
            Singleton<ProxyConfig>.UniqueInstance.OwnProxyHostIsSet = 0;
            Singleton<ProxyConfig>.UniqueInstance.ProxyUser = "";
            Singleton<SMSCAccount>.UniqueInstance.Serial = serial;
            Singleton<SMSCAccount>.UniqueInstance.Password = password;
            Singleton<SMSCAccount>.UniqueInstance.CountryCode = 49;
        }
    }

    /// <summary>
    /// The stand-in gateway on the port that the test's config names, with one account per job.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter writer;
        private readonly SmsGateway.Gateway gateway;

        public GatewayFixture()
        {
            string accounts = Path.GetTempFileName();
            File.WriteAllLines(accounts, new[] { "1001;geheim;100", "2002;geheim;2", "3003;geheim;42" });
            writer = TextWriter.Synchronized(output);
            gateway = new SmsGateway.Gateway(18089, accounts, writer);
            gateway.Start();
            // Mono reads application settings from the runner's own config, so they are set here.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(Connect).Assembly
                .GetType("SMSCExcelAddIn.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["SMSCExcelAddIn_SmsCSoap_Send"] = "http://127.0.0.1:18089/Send.asmx";
            settings["SMSCExcelAddIn_SmsCSoapInformation_Information"] = "http://127.0.0.1:18089/Information.asmx";
        }

        /// <summary>The messages accepted since the last call, one tab-separated line each.</summary>
        public string[] TakeMessages()
        {
            lock (writer)
            {
                string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                output.GetStringBuilder().Clear();
                return lines;
            }
        }

        public void Dispose()
        {
            gateway.Stop();
        }
    }

    [CollectionDefinition("Gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayFixture>
    {
    }
}
