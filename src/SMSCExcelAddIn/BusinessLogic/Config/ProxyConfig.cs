/*
 * Reads and writes proxy settings as values under one current-user registry key, which is opened
 * once when the shared instance is built. Each property goes straight to the registry with no
 * caching, so a change is visible to the next read. The password is passed through the shared
 * Cryption instance on the way in and out.
 */
using System.Runtime.InteropServices;

using Microsoft.Win32;
using Dalmemex.Libraries.ObjTools;

// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic.Config {
    [ClassInterface(ClassInterfaceType.None)]
	public class ProxyConfig : Singleton<ProxyConfig>{

        private RegistryKey SMSCKey = null;

        public ProxyConfig()
		{
			// CreateSubKey opens the key if it exists or creates it, and returns it writable so
			// the setters below can store values.
			this.SMSCKey    = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dalmemex\SMSCreator\ExcelToSMSCreator");
		}

        public int OwnProxyHostIsSet
		{
			// The 0 default applies only when the value is missing; a stored value must be a DWORD
			// for the int cast to work.
			get { return (int)SMSCKey.GetValue("OwnProxyHostIsSet", 0); }
			set { SMSCKey.SetValue("OwnProxyHostIsSet", value);}
		}
		
	    public string ProxyHost
		{
			get { return (string)SMSCKey.GetValue("ProxyHost", ""); }
			set { SMSCKey.SetValue("ProxyHost", value);}
		}

        public int ProxyPort
		{
			get { return (int)SMSCKey.GetValue("ProxyPort", 0); }
			set { SMSCKey.SetValue("ProxyPort", value);}
		}

	    public string ProxyUser
		{
			get { return (string)SMSCKey.GetValue("ProxyUser", ""); }
			set { SMSCKey.SetValue("ProxyUser", value);}
		}

	    public string ProxyPassword
		{
			get
			{
				var crypto = (string)SMSCKey.GetValue("ProxyPassword", "");
                // An empty stored value skips Decrypt, so an unset password reads back as an empty
                // string.
                if (!string.IsNullOrEmpty(crypto))
                    crypto = Singleton<Cryption>.UniqueInstance.Decrypt(crypto);
                return crypto;
            }
			set
			{
				var dcrypto = value;
                // Empty input is stored as is, which matches the getter's empty check.
                if (!string.IsNullOrEmpty(dcrypto))
                    dcrypto = Singleton<Cryption>.UniqueInstance.Encrypt(dcrypto);
                SMSCKey.SetValue("ProxyPassword", dcrypto);
            }
		}

	    public string ProxyDomain
		{
			get { return (string)SMSCKey.GetValue("ProxyDomain", ""); }
			set { SMSCKey.SetValue("ProxyDomain", value);}
		}

	}
}
