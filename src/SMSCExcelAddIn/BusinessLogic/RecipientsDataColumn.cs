/*
 * One cell of a recipient row: its text and its column's type.
 */
using System;

// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic {
    [Serializable]
	public class RecipientsDataColumn {
		public string Value { get; set; }

		public ColumnType ColType { get; set; }
	}
}
