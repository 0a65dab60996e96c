/*
 * Handles the add-in's buttons. The options button shows the settings dialog. The send button
 * needs stored access data, a non-empty Serial. It reads the current Excel selection into a
 * RecipientsDataTable and records each row's first and last cell address. With a single column it
 * sends straight away. Otherwise it shows the data view and then the send dialog, and starts over
 * when sending returns Retry. Rows that the send dialog reports as rejected are marked on the
 * worksheet through the recorded addresses.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Dalmemex.Libraries.ObjTools;
using SMSCExcelAddIn.BusinessLogic.Config;
using SMSCExcelAddIn.Forms;

namespace SMSCExcelAddIn.BusinessLogic.Handler
{
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ButtonClickHandler : Singleton<ButtonClickHandler>
    {
        public ButtonClickHandler()
        {
        }

        public void OnConfigClick(object applicationObj)
        {
            frmOption frm = new frmOption();
            // The dialog result is not acted on; the form is disposed either way.
            if (frm.ShowOption() == DialogResult.OK)
            {}

            frm.Dispose(); frm = null;
        }

        public void OnSendClick(object applicationObj)
        {
            try
            {
                // Without stored access data nothing is read or sent.
                if (string.IsNullOrEmpty(Singleton<SMSCAccount>.UniqueInstance.Serial))
                {
                    MessageBox.Show("Bitte geben Sie unter Einstellungen erst die Zugangsdaten ein!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // If the argument is not an Excel Application, app is null and the next line
                // throws, which the outer catch reports.
                var app = applicationObj as Microsoft.Office.Interop.Excel.Application;
                Range selection = app.Selection as Range;

                RecipientsDataTable tabelle = new RecipientsDataTable();
                // Excel returns a 1-based two-dimensional object array for a multi-cell range and
                // a single value for one cell.
                object wert = selection.get_Value(System.Reflection.Missing.Value);

                object[,] temparr = null;

                if ((wert != null && wert.GetType() == typeof(object[,])))
                {
                    temparr = (object[,])wert;
                }
                else if ((wert != null && wert.GetType() == typeof(string)))
                {
                    // A single string cell is wrapped in a 2x2 array with the value at [1,1], so
                    // the loop below, starting at index 1, reads exactly that one cell.
                    temparr = new object[2, 2];
                    temparr[0, 0] = "";
                    temparr[0, 1] = "";
                    temparr[1, 0] = "";
                    temparr[1, 1] = wert;
                }
                else if (wert != null) //vielleicht ein Datum oder so
                {
                    try
                    {
                        // Numbers and other non-text single values are stored as their ToString
                        // text in the same 2x2 layout.
                        temparr = new object[2, 2];
                        temparr[0, 0] = "";
                        temparr[0, 1] = "";
                        temparr[1, 0] = "";
                        temparr[1, 1] = wert.ToString();
                    }
                    catch (Exception)
                    {
                    }
                }

                if (temparr != null)
                {
                    // On a 1-based array the upper bounds equal the selection's row and column
                    // counts, e.g. 3 and 2 for B2:C4.
                    int r = temparr.GetUpperBound(0);
                    int c = temparr.GetUpperBound(1);
                    //for Schleife muss von 1 beginnen weil VBA Arrays bei 1 beginnen!
                    for (int i = 1; i <= r; i++)
                    {
                        for (int j = 1; j <= c; j++)
                        {
                            if (temparr[i, j] != null)
                            {
                                string s = temparr[i, j].ToString();

                                // selection[i, j] counts from the selection's top-left cell, so
                                // for B2:C4 cell [1, 1] is B2 with Address "$B$2". The begin
                                // address is set only once, from the first non-null cell of the
                                // row.
                                RecipientsDataRow row = tabelle.AddValue(i, j, s);

                                if (string.IsNullOrEmpty(row.ExcelBeginRowRange))
                                    row.ExcelBeginRowRange = selection[i, j].Address;
                            }

                            // Table row i-1 is taken to stand for selection row i. Updating the
                            // end address on every column leaves it at the row's last selected
                            // cell, e.g. "$C$2" for the first row of B2:C4.
                            if (tabelle.Rows.Count > i - 1)
                            {
                                RecipientsDataRow row = tabelle.Rows[i - 1];
                                row.ExcelEndRowRange = selection[i, j].Address;
                            }
                        }
                    }
                }

                //Hier werden die Daten mit Filter angezeigt und ggf. die Handynummern ermittelt
                if (tabelle.Rows.Count == 0)
                {
                    // Reached when the selection holds no non-empty cell.
                    MessageBox.Show("Es wurden keine Zellen markiert!\r\nBitte markieren sie die Zellen mit Ihren Handynummern!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A single column is treated as phone numbers without asking. This path sets no
                // SelectionRange and no error handler, so rejected rows are not marked.
                if (tabelle.GetColumnCount() == 1)
                {
                    tabelle.SetColumnType(0, ColumnType.Handynummer);

                    frmSendSMS frm = new frmSendSMS();
                    DialogResult result = frm.ShowSendDialog(tabelle.Copy(), false);

                    if (result == DialogResult.OK)
                    {
                    }

                    frm.Dispose(); frm = null;
                }
                else
                {
                    frmDataView frmDataView;
                    //Zeige die Formular-Maske zur Antwort an der Tabelle und sende sie ab
                    while (true) //nochmal Schleife
                    {
                        frmDataView = new frmDataView();
                        if (frmDataView.ShowData(tabelle) == DialogResult.OK)
                        {
                            frmSendSMS frm = new frmSendSMS();
                            // The selection is handed over so frm_OnSendError can reach the
                            // worksheet.
                            frm.SelectionRange = selection;
                            frm.OnSendError += new frmSendSMS.SendError(frm_OnSendError);
                            //Zeige die Formular-Maske zur Antwort an der Tabelle und sende sie ab
                            DialogResult result = frm.ShowSendDialog(tabelle.Copy());

                            if (result == DialogResult.OK)
                            {
                            }
                            else if (result == DialogResult.Retry)
                            {
                                // Retry disposes both forms and goes back to a new data view over
                                // the same tabelle.
                                frm.Dispose(); frmDataView.Dispose();
                                continue;
                            }

                            frm.Dispose(); frm = null;
                        }

                        // Reached after every result except Retry, including a data view that was
                        // not confirmed.
                        break;
                    }

                    // Only the last data view is still undisposed here, since each Retry disposed
                    // its own.
                    frmDataView.Dispose(); frmDataView = null;
                }

            }

            catch (Exception ex)
            {
                // Any failure while reading or sending ends in a message box with the full
                // exception text.
                MessageBox.Show("Bitte wenden Sie sich an denn Support, Fehler:" + ex.ToString());
            }
        }

        /// <summary>
        /// Marks a row that the gateway rejected: its cells get a red fill, and the first of them
        /// gets the error code as its comment.
        /// </summary>
        private void frm_OnSendError(object sender, RecipientsDataTable dataTable, RecipientsDataRow row, string errorCode)
        {
            // The sender must be a frmSendSMS with SelectionRange set, which only the multi-column
            // path does.
            Worksheet sheet = ((frmSendSMS)sender).SelectionRange.Worksheet;
            sheet.get_Range(row.ExcelBeginRowRange, row.ExcelEndRowRange).Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red);
            // Passing Missing as the second argument gives the single cell at the row's begin
            // address.
            Range firstCell = sheet.get_Range(row.ExcelBeginRowRange, System.Reflection.Missing.Value);
            // Excel cannot add a second comment to a cell, so any existing one is removed first.
            firstCell.ClearComments();
            firstCell.AddComment(errorCode);
        }
    }
}
