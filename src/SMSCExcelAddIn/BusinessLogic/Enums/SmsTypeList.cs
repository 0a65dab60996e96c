/*
 * Builds the SMS type list: the parameterless constructor fills it with one entry per gateway
 * type, and the other constructor copies a given sequence of entries unchanged.
 */
using System.Collections.Generic;
using SMSCExcelAddIn.SmsCSoap;

namespace SMSCExcelAddIn.BusinessLogic.Enums
{
    public class SmsTypeList : List<SmsTypeEntry>
    {
        /// <summary>
        /// One entry per SMS type of the gateway.
        /// </summary>
        public SmsTypeList()
        {
            // Entries keep this order; of these five, only the last three have CanAbsender true.
            Add(new SmsTypeEntry("Standard", SmsTextTyp.Standard));
            Add(new SmsTypeEntry("Standard lang", SmsTextTyp.StandardLong));
            Add(new SmsTypeEntry("HighQuality", SmsTextTyp.HighQuality));
            Add(new SmsTypeEntry("HighQuality lang", SmsTextTyp.HighQualityLong));
            Add(new SmsTypeEntry("Festnetz", SmsTextTyp.PSTNFixedLine));
        }

        public SmsTypeList(IEnumerable<SmsTypeEntry> list) : base(list)
        {
        }
    }
}
