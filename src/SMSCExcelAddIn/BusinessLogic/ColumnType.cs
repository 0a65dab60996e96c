// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic {
	public enum ColumnType {
		None,
		Handynummer,
		Anrede,
		Vorname,
		Nachname,
		Sendezeit,
		SMSText,
		Absender
	}
}
