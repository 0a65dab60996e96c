using Dalmemex.Libraries.ObjTools;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SMSCExcelAddIn.BusinessLogic.Helper
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ListViewHelper : Singleton<ListViewHelper>
    {
        /// <summary>
        /// One column per table column, headed with its type, and one item per row. Each item's Tag
        /// is its row, which the remove button reads.
        /// </summary>
        public void FillListView(ListView listView, RecipientsDataTable table)
        {
            listView.Clear();
            for (int col = 0; col < table.GetColumnCount(); col++)
            {
                listView.Columns.Add(table[0, col].ColType.ToString(), 120);
            }
            foreach (RecipientsDataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem();
                for (int col = 0; col < row.Columns.Count; col++)
                {
                    if (col == 0)
                        item.Text = row.Columns[col].Value;
                    else
                        item.SubItems.Add(row.Columns[col].Value);
                }
                item.Tag = row;
                listView.Items.Add(item);
            }
        }
    }
}
