using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic.Config {
    /// <summary>
    /// Encrypts the stored passwords for the current Windows user, as Base64 text.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
	public class Cryption {
		public string Encrypt(string plain) {
			byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(plain), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(data);
		}

		public string Decrypt(string crypted) {
			byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(crypted), null, DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(data);
		}
	}
}
