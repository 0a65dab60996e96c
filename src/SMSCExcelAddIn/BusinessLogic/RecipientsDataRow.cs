using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic {
    [Serializable]
	public class RecipientsDataRow {
		public List<RecipientsDataColumn> Columns { get; set; }

		public string ExcelBeginRowRange { get; set; }

		public string ExcelEndRowRange { get; set; }

		public RecipientsDataRow() {
			Columns = new List<RecipientsDataColumn>();
		}

		/// <summary>
		/// Column is 1-based; the row is padded with empty columns up to it.
		/// </summary>
		public void AddColumn(int column, string value) {
			for(var i = Columns.Count ; i < column ; i++)
				Columns.Add(new RecipientsDataColumn());
			Columns[column-1].Value = value;
		}

		/// <summary>
		/// The value of the row's first column of that type, or null when it has none.
		/// </summary>
		public string GetValueFromType(ColumnType colType) {
			foreach(var col in Columns) {
				if(col.ColType == colType) return col.Value;
			}
			return null;
		}
	}
}
