/*
 * Calls the SMSCreator SOAP information service and builds the web links the add-in hands out.
 * Every service call gets its proxy from GetProxy, which reads the ProxyConfig singleton.
 * GetAccount takes its credentials from the stored SMSCAccount, and CheckAccount takes them from
 * its caller. Both follow the same steps: skip the call on empty input, query the account balance,
 * and count only LoginStatus.Ok as success.
 */
using System;
using Dalmemex.Libraries.ObjTools;
using SMSCExcelAddIn.BusinessLogic.Config;
using SMSCExcelAddIn.SmsCSoapInformation;
using SMSCExcelAddIn.SmsCSoap;
using System.Net;
using System.Runtime.InteropServices;

namespace SMSCExcelAddIn.BusinessLogic.Helper
{
    [ClassInterface(ClassInterfaceType.None)]
    public class SoapHelper : Singleton<SoapHelper>
    {
        public SoapHelper()
        {
        }

        public IWebProxy GetProxy()
        {
            IWebProxy proxy = null;

            // Only the value 1 selects the configured host and port. Any other value falls back to
            // the system default proxy.
            if (Singleton<ProxyConfig>.UniqueInstance.OwnProxyHostIsSet == 1) // own proxy
            {
                proxy = new WebProxy(Singleton<ProxyConfig>.UniqueInstance.ProxyHost, Singleton<ProxyConfig>.UniqueInstance.ProxyPort);
            }
            else // IE-Style (localhost ect)
            {
                proxy = WebRequest.DefaultWebProxy;
            }
            // Credentials go on whichever proxy was chosen. On the default branch this sets them
            // on the proxy object returned by WebRequest.DefaultWebProxy.
            if (!String.IsNullOrEmpty(Singleton<ProxyConfig>.UniqueInstance.ProxyUser))
            {
                proxy.Credentials = new NetworkCredential(Singleton<ProxyConfig>.UniqueInstance.ProxyUser,
                    Singleton<ProxyConfig>.UniqueInstance.ProxyPassword,
                    Singleton<ProxyConfig>.UniqueInstance.ProxyDomain);
            }
            return proxy;
        }

        /// <summary>
        /// Returns the stored account's balance, truncated by the int cast (12.9 becomes 12). It
        /// returns 0 when the serial or password is empty or the status is not Ok, so a zero
        /// balance and a failed login look the same.
        /// </summary>
        public Int32 GetAccount()
        {
            string SerialNr = Singleton<SMSCAccount>.UniqueInstance.Serial;
            string Password = Singleton<SMSCAccount>.UniqueInstance.Password;

            if (!String.IsNullOrEmpty(SerialNr) && !String.IsNullOrEmpty(Password))
            {
                Information SI = new Information();
                // Each call creates a new Information client with a fresh proxy, and nothing is
                // kept between calls.
                SI.Proxy = GetProxy();
                // get Information
                SOAPResponseOfDouble ReturnAccount = SI.QueryAccountBalance(SerialNr, Password);
                if (ReturnAccount.StatusCode == LoginStatus.Ok)
                {
                    return (int)ReturnAccount.Value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks a serial and password pair given by the caller without reading or changing the
        /// stored account.
        /// </summary>
        public bool CheckAccount(string serial, string pw)
        {
            if (!String.IsNullOrEmpty(serial) && !String.IsNullOrEmpty(pw))
            {
                Information SI = new Information();
                SI.Proxy = GetProxy();
                // get Information
                SOAPResponseOfDouble ReturnAccount = SI.QueryAccountBalance(serial, pw);
                if (ReturnAccount.StatusCode == LoginStatus.Ok)
                {
                    return true;
                }
            }
            return false;
        }

        public string GetHelpLink()
        {
            return "http://www.sms-portal.example/Bedienungsanleitung/Excel2SMSC/index.html";
        }

        public string GetCreateAccountLink()
        {
            return "https://www.sms-portal.example/createaccount.aspx?checkout=";
        }

        /// <summary>
        /// Fills the #USER# and #PASS# placeholders with the stored serial and the decrypted
        /// password, using plain string replacement.
        /// </summary>
        public string GetBuyLink()
        {
            // Auto-Login
            string Link = "https://www.sms-portal.example/websms/login.aspx?txtUser=#USER#&txtPassword=#PASS#&Redirect=./statistik/bestellen.aspx";

            // get User-Account
            string SerialNr = Singleton<SMSCAccount>.UniqueInstance.Serial;
            string Password = Singleton<SMSCAccount>.UniqueInstance.Password;

            // replace
            Link = Link.Replace("#USER#", SerialNr);
            Link = Link.Replace("#PASS#", Password);

            return Link;
        }
    }
}
