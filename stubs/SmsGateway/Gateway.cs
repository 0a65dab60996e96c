// Stand-in for the SMS gateway's SOAP web service, which can't be reached from here: a small
// server on 127.0.0.1 that answers the add-in's three calls (account balance, SendSMS and
// SendMobileOrFixlineSMS) against the accounts of its own data file, one "serial;password;credit"
// a line, and writes each accepted message as a line to its output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace SmsGateway
{
    public class Gateway
    {
        private static readonly XNamespace Ns = "http://www.smscreator.de/gateway";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Account
        {
            public string Password;
            public double Credit;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private readonly TextWriter output;
        private int lastJobId;

        public Gateway(int port, string accountsFile, TextWriter output)
        {
            foreach (string line in File.ReadAllLines(accountsFile).Where(l => l.Trim().Length > 0))
            {
                string[] fields = line.Split(';');
                accounts[fields[0]] = new Account { Password = fields[1], Credit = double.Parse(fields[2], CultureInfo.InvariantCulture) };
            }
            this.output = output;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                XElement body;
                try
                {
                    XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    body = new XElement(Ns + (call.Name.LocalName + "Response"),
                        new XElement(Ns + (call.Name.LocalName + "Result"), Answer(call)));
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message));
                }
                XDocument answer = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)));
                context.Response.ContentType = "text/xml; charset=utf-8";
                using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream))
                    answer.Save(writer);
                context.Response.Close();
            }
        }

        private object Answer(XElement call)
        {
            Func<string, string> arg = name => (string)call.Element(Ns + name);
            Account account;
            if (!accounts.TryGetValue(arg("user") ?? "", out account) || account.Password != arg("password"))
                account = null;
            switch (call.Name.LocalName)
            {
                case "QueryAccountBalance":
                    return new object[] { new XElement(Ns + "StatusCode", account != null ? "Ok" : "LoginFailed"),
                        new XElement(Ns + "Value", account != null ? account.Credit : 0) };
                case "SendSMS":
                    string[] recipients = call.Element(Ns + "recipients").Elements().Select(e => e.Value).ToArray();
                    DateTime sendDate = XmlConvert.ToDateTime(arg("sendDate"), XmlDateTimeSerializationMode.RoundtripKind);
                    return JobAnswer(account, arg("smsTyp"), arg("sender"), recipients, arg("text"), sendDate);
                case "SendMobileOrFixlineSMS":
                    DateTime date = DateTime.ParseExact(arg("sendDate"), "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    return arg("recipients").Split('\n').Select(recipient => new XElement(Ns + "SOAPResponseOfCreateJobInfo",
                        JobAnswer(account, "PSTNFixedLine", arg("sender"), new[] { recipient }, arg("text"), date))).ToArray();
                default:
                    throw new InvalidOperationException("Unbekannte Methode " + call.Name.LocalName);
            }
        }

        private object JobAnswer(Account account, string type, string sender, string[] recipients, string text, DateTime sendDate)
        {
            if (account == null)
                return new XElement(Ns + "StatusCode", "LoginFailed");
            int jobId = 0;
            string status = CreateJob(account, type, sender, recipients, text, sendDate, ref jobId);
            return new object[] { new XElement(Ns + "StatusCode", "Ok"),
                new XElement(Ns + "Value", new XElement(Ns + "Status", status), new XElement(Ns + "JobId", jobId)) };
        }

        /// <summary>
        /// Each recipient is "+number" followed by ";NAME=value" for each #NAME# of the text. One
        /// credit is charged per recipient and begun 160 characters of its text.
        /// </summary>
        private string CreateJob(Account account, string type, string sender, string[] recipients, string text, DateTime sendDate, ref int jobId)
        {
            if (string.IsNullOrEmpty(text))
                return "NoText";
            List<string[]> messages = new List<string[]>();
            foreach (string recipient in recipients)
            {
                string[] parts = recipient.Split(';');
                if (!Regex.IsMatch(parts[0], @"^\+\d+$"))
                    return "InvalidRecipient";
                string final = text;
                foreach (string placeholder in parts.Skip(1))
                {
                    int equals = placeholder.IndexOf('=');
                    if (equals > 0)
                        final = final.Replace("#" + placeholder.Substring(0, equals) + "#", placeholder.Substring(equals + 1));
                }
                messages.Add(new[] { parts[0], final });
            }
            int cost = messages.Sum(m => Math.Max(1, (m[1].Length + 159) / 160));
            lock (accounts)
            {
                if (cost > account.Credit)
                    return "NotEnoughCredit";
                account.Credit -= cost;
                jobId = ++lastJobId;
            }
            foreach (string[] message in messages)
                output.WriteLine(string.Join("\t", jobId, type, sender, message[0], sendDate.ToString("yyyy-MM-dd HH:mm:ss"), message[1]));
            output.Flush();
            return "Ok";
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("SmsGateway PORT ACCOUNTSFILE");
                return;
            }
            new Gateway(int.Parse(args[0]), args[1], Console.Out).Start();
            Console.Error.WriteLine("SMS gateway stand-in on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
