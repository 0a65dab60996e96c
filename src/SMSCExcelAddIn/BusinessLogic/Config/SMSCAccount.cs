/*
 * Keeps the SMSCreator account settings (serial, password and country code) as values under one
 * per-user registry key, which the constructor opens or creates. Each property reads or writes its
 * registry value directly, so nothing is cached in memory. The password passes through the
 * Cryption singleton both ways: the registry holds what Encrypt returns, and reading hands back
 * what Decrypt produces.
 */
using Dalmemex.Libraries.ObjTools;
using Microsoft.Win32;
using SMSCExcelAddIn.BusinessLogic.Helper;
using System;
using SMSCExcelAddIn.BusinessLogic.Handler;
using System.Runtime.InteropServices;

namespace SMSCExcelAddIn.BusinessLogic.Config
{
    [ClassInterface(ClassInterfaceType.None)]
    public class SMSCAccount : Singleton<SMSCAccount>
    {
        private RegistryKey SMSCKey = null;

        public SMSCAccount()
        {
            // CreateSubKey opens the key if it already exists and returns it writable, which the
            // setters below need.
            SMSCKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dalmemex\SMSCreator\ExcelToSMSCreator");
        }

        public string Serial
        {
            get
            {
                // A missing value comes back as an empty string rather than null.
                return (String)SMSCKey.GetValue("Serial", "");
            }
            set
            {
                SMSCKey.SetValue("Serial", value);
            }
        }

        /// <summary>
        /// Crypted SMSCreator-Password, reading will decrypt it
        /// </summary>
        public string Password
        {
            get
            {
                string crypted = (String)SMSCKey.GetValue("Password", "");
                // Empty or missing values are returned unchanged, so Decrypt never receives an
                // empty string.
                if (!String.IsNullOrEmpty(crypted))
                {
                    crypted = Singleton<Cryption>.UniqueInstance.Decrypt(crypted);
                }
                return crypted;
            }
            set
            {
                string source = value;
                // An empty password is written as is, which matches the getter's empty check.
                if (!String.IsNullOrEmpty(source))
                {
                    source = Singleton<Cryption>.UniqueInstance.Encrypt(source);
                }
                SMSCKey.SetValue("Password", source);
            }
        }

        public int CountryCode
        {
            get
            {
                try
                {
                    // 49 is the default when the value is absent. The catch also returns 49 when
                    // the stored value cannot be unboxed to int, for example if it is a string.
                    return (int)SMSCKey.GetValue("CountryCode", 49);
                }
                catch
                {
                    return 49;
                }
            }
            set
            {
                SMSCKey.SetValue("CountryCode", value);
            }
        }
    }
}
