// The one example host, a stand-in for Excel, which can't run here: a window that loads a sheet
// from a CSV file (";"-separated), selects a range, and loads the add-in as Excel does. From
// version 12 it shows the ribbon's buttons, before that the buttons of the "Standard" command bar.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class HostForm : Form
    {
        private class RibbonControl : IRibbonControl
        {
            public string Id { get; set; }
        }

        private readonly int rows;
        private readonly int columns;

        public Excel.Application Excel { get; private set; }
        public Excel.Worksheet Sheet { get; private set; }
        public SMSCExcelAddIn.Connect AddIn { get; private set; }
        public FlowLayoutPanel Bar { get; private set; }

        public HostForm(string csvFile, string selection, string version)
        {
            Text = "Excel (Stand-in) - " + Path.GetFileName(csvFile) + " - Auswahl " + selection;
            Size = new Size(800, 400);
            Excel = new Excel.Application(version);
            Sheet = new Excel.Worksheet();
            TextBox view = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };
            string[] lines = File.ReadAllLines(csvFile);
            for (rows = 0; rows < lines.Length; rows++)
            {
                string[] fields = lines[rows].Split(';');
                columns = Math.Max(columns, fields.Length);
                for (int c = 0; c < fields.Length; c++)
                    if (fields[c].Length > 0)
                        Sheet.Cells[rows + 1, c + 1].set_Value(Missing.Value, fields[c]);
                view.AppendText((rows + 1) + ": " + lines[rows] + Environment.NewLine);
            }
            Excel.Selection = Sheet.get_Range(selection, Missing.Value);
            Bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
            Controls.Add(view);
            Controls.Add(Bar);

            AddIn = new SMSCExcelAddIn.Connect();
            Array custom = new object[0];
            ((IDTExtensibility2)AddIn).OnConnection(Excel, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            ((IDTExtensibility2)AddIn).OnStartupComplete(ref custom);
            if (int.Parse(version.Split('.')[0]) >= 12)
                ShowRibbon();
            else
                foreach (CommandBarButton button in Excel.CommandBars["Standard"].Controls)
                    AddButton(button.Caption, button.Execute);
        }

        /// <summary>Each ribbon button calls its onAction callback, as Excel does.</summary>
        private void ShowRibbon()
        {
            XDocument ui = XDocument.Parse(((IRibbonExtensibility)AddIn).GetCustomUI("Microsoft.Excel.Workbook"));
            foreach (XElement button in ui.Descendants(ui.Root.Name.Namespace + "button"))
            {
                RibbonControl control = new RibbonControl { Id = (string)button.Attribute("id") };
                MethodInfo onAction = AddIn.GetType().GetMethod((string)button.Attribute("onAction"), new[] { typeof(IRibbonControl) });
                if (onAction == null)
                    throw new MissingMethodException("Kein Callback " + button.Attribute("onAction") + " für " + control.Id);
                AddButton((string)button.Attribute("label"), () => onAction.Invoke(AddIn, new object[] { control }));
            }
        }

        private void AddButton(string caption, Action click)
        {
            Button button = new Button { Text = caption, AutoSize = true };
            button.Click += (sender, e) => click();
            Bar.Controls.Add(button);
        }

        /// <summary>Unloads the add-in, then prints the cells that it marked.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Array custom = new object[0];
            ((IDTExtensibility2)AddIn).OnBeginShutdown(ref custom);
            ((IDTExtensibility2)AddIn).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            for (int r = 1; r <= rows; r++)
                for (int c = 1; c <= columns; c++)
                {
                    Excel.Range cell = Sheet.Cells[r, c];
                    if (cell.Interior.Color != null)
                        Console.WriteLine(cell.Address + " Farbe " + cell.Interior.Color + (cell.Comment != null ? " Kommentar: " + cell.Comment.Text() : ""));
                }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("ExcelHost CSVFILE RANGE [VERSION]");
                return;
            }
            System.Windows.Forms.Application.Run(new HostForm(args[0], args[1], args.Length > 2 ? args[2] : "12.0"));
        }
    }
}
