using SMSCExcelAddIn.SmsCSoap;

namespace SMSCExcelAddIn.BusinessLogic.Enums
{
    /// <summary>
    /// One SMS type as the type box shows it.
    /// </summary>
    public class SmsTypeEntry
    {
        public SmsTypeEntry(string name, SmsTextTyp soapSmsType)
        {
            Name = name;
            SoapSmsType = soapSmsType;
        }

        public string Name { get; private set; }

        public SmsTextTyp SoapSmsType { get; private set; }

        /// <summary>
        /// Only these types let the sender be chosen.
        /// </summary>
        public bool CanAbsender
        {
            get
            {
                return SoapSmsType == SmsTextTyp.HighQuality || SoapSmsType == SmsTextTyp.HighQualityLong || SoapSmsType == SmsTextTyp.PSTNFixedLine;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
