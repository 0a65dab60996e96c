/*
 * Turns each recipient row into one text line: the mobile number, followed by NAME=value pairs for
 * the placeholder columns. PrepairRecipients applies GetRecipientString to every row of a table,
 * in row order, and returns one string per row.
 */
using Dalmemex.Libraries.ObjTools;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SMSCExcelAddIn.BusinessLogic.Helper
{
    [ClassInterface(ClassInterfaceType.None)]
    public class RecipientsHelper : Singleton<RecipientsHelper>
    {
        /// <summary>
        /// The row's mobile number, then ";NAME=value" for each placeholder column, with NAME as in
        /// the text's #NAME#. Example: "+49170123;VORNAME=Max".
        /// </summary>
        public StringBuilder GetRecipientString(RecipientsDataRow row)
        {
            // If no column is typed Handynummer, GetValueFromType returns null and the builder
            // starts empty.
            StringBuilder recipient = new StringBuilder(row.GetValueFromType(ColumnType.Handynummer));
            foreach (RecipientsDataColumn col in row.Columns)
            {
                switch (col.ColType)
                {
                    // These types are skipped. A None column still reaches default and appends
                    // ";NONE=value", just as Vorname appends ";VORNAME=value".
                    case ColumnType.Handynummer:
                    case ColumnType.Sendezeit:
                    case ColumnType.Absender:
                    case ColumnType.SMSText:
                        continue;
                    default:
                        recipient.Append(";" + col.ColType.ToString().ToUpper() + "=" + col.Value);
                        break;
                }
            }
            return recipient;
        }

        public List<string> PrepairRecipients(RecipientsDataTable table)
        {
            List<string> recipients = new List<string>();
            foreach (RecipientsDataRow row in table.Rows)
            {
                recipients.Add(GetRecipientString(row).ToString());
            }
            return recipients;
        }
    }
}
