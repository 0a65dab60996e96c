/*
 * Checks how RecipientsDataTable and RecipientsDataRow build rows from cells addressed by row and
 * column, and how RecipientsHelper turns a row's typed columns into the string sent for one
 * recipient. No gateway is needed, so this class is outside the "Gateway" collection.
 */
using Dalmemex.Libraries.ObjTools;
using SMSCExcelAddIn.BusinessLogic;
using SMSCExcelAddIn.BusinessLogic.Helper;
using Xunit;

namespace SMSCExcelAddIn.Tests
{
    /// <summary>The rows that a selection becomes, and the recipient strings sent for them.</summary>
    public class RecipientsTests
    {
        [Fact]
        public void Rows_are_padded_up_to_the_column_of_each_value()
        {
            RecipientsDataTable table = new RecipientsDataTable();
            table.AddValue(1, 1, "a");
            // AddValue takes 1-based row and column, so row 2 column 3 adds a second row with null
            // cells in columns 1 and 2 and returns that row, while the table indexer and Columns
            // are 0-based.
            RecipientsDataRow row = table.AddValue(2, 3, "c");

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(3, row.Columns.Count);
            Assert.Null(row.Columns[0].Value);
            Assert.Equal("c", row.Columns[2].Value);
            Assert.Equal("a", table[0, 0].Value);
        }

        [Fact]
        public void Recipient_string_holds_the_number_and_only_the_placeholder_columns()
        {
            RecipientsDataRow row = new RecipientsDataRow();
            string[] values = { "Herr", "+491701234567", "Text", "Muster", "Firma", "01.01.2027" };
            ColumnType[] types = { ColumnType.Anrede, ColumnType.Handynummer, ColumnType.SMSText, ColumnType.Nachname, ColumnType.Absender, ColumnType.Sendezeit };
            for (int i = 0; i < values.Length; i++)
            {
                row.AddColumn(i + 1, values[i]);
                row.Columns[i].ColType = types[i];
            }

            Assert.Equal("Muster", row.GetValueFromType(ColumnType.Nachname));
            // Only the number and the placeholder columns Anrede and Nachname appear, each as
            // NAME=value after a ";"; the SMSText, Absender and Sendezeit columns are left out.
            Assert.Equal("+491701234567;ANREDE=Herr;NACHNAME=Muster",
                Singleton<RecipientsHelper>.UniqueInstance.GetRecipientString(row).ToString());
        }
    }
}
