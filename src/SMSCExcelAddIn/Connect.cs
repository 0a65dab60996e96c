/*
 * Acts as the COM add-in object for Excel: it receives the host application through the
 * IDTExtensibility2 callbacks and offers the SMS commands either as command-bar buttons or through
 * ribbon callbacks. The constructor can start a trace log file, and OnConnection stores the
 * application object. OnStartupComplete reads Excel's major version and builds buttons only below
 * 12; for newer versions the ribbon markup from GetCustomUI is the interface. Both button handlers
 * and both ribbon callbacks forward to the shared ButtonClickHandler with the stored application
 * object. OnBeginShutdown removes the buttons and the bar, and OnDisconnection closes the trace
 * log.
 */
#region Using Directives
using System.Runtime.InteropServices;
using Extensibility;
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.IO;
using System.Diagnostics;
using Dalmemex.Libraries.ObjTools;
using Microsoft.Win32;
using System.Reflection;
using SMSCExcelAddIn.BusinessLogic;
using SMSCExcelAddIn.BusinessLogic.Handler;
using SMSCExcelAddIn.BusinessLogic.Helper;
#endregion


namespace SMSCExcelAddIn
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("38A99323-C2DA-427B-B530-102F3769299C"), ProgId("SMSCExcelAddIn.Connect")]
	public class Connect : Object, Extensibility.IDTExtensibility2,Microsoft.Office.Core.IRibbonExtensibility
	{
		/// <summary>
		/// The host application is held untyped, read through reflection, passed on to
		/// ButtonClickHandler, and cleared in OnDisconnection.
		/// </summary>
		private object applicationObject;
		private object addInInstance;
        /// <summary>
        /// Both stay null unless OnStartupComplete ran on a version below 12, and OnBeginShutdown
        /// checks exactly that.
        /// </summary>
        private SMSCExcelAddIn.BusinessLogic.Handler.ComButtonHandler ButHandler;
        private SMSCExcelAddIn.BusinessLogic.Handler.ComBar SMSCBar;
       
        

        /// <summary>
        /// Set only when tracing was switched on in the constructor. OnDisconnection uses it to
        /// decide whether to remove the listener.
        /// </summary>
        private FileStream TraceLogFileStream = null;

        /// <summary>Implements the constructor for the Add-in object.
		/// Place your initialization code within this method.</summary>
		public Connect() 
		{
            try
            {
                // OpenSubKey returns null when the key is absent, so tracing is simply skipped.
                Microsoft.Win32.RegistryKey sk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Dalmemex\SMSCExcelAddIn");
                if (sk != null)
                {
                    // The int cast throws if Debugging is not stored as a number. The catch below
                    // traces the error and the add-in still loads.
                    if ((int)sk.GetValue("Debugging", 0) == 1)
                    {
                        // FileMode.Create overwrites any earlier log, so each session starts a new
                        // file. The listener name must match the one removed in OnDisconnection.
                        TraceLogFileStream = new FileStream(Path.GetTempPath() + @"\SMSCExcelAddIn_Trace_Log.txt", FileMode.Create);
                        System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(TraceLogFileStream, "SMSCExcelAddIn"));
                        System.Diagnostics.Trace.WriteLine("Start SMSCExcelAddIn " + DateTime.Now.ToString());
                        // AutoFlush writes each trace line to the file at once instead of leaving
                        // it buffered.
                        System.Diagnostics.Trace.AutoFlush = true;
                    }
                    sk.Close();
                }
            }
            catch (Exception ee)
            {
                System.Diagnostics.Trace.WriteLine("Connect() ee:" + ee.ToString());
            }
            System.Diagnostics.Trace.WriteLine("Connect()");
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
            System.Diagnostics.Trace.WriteLine("OnConnection ConnectMode: " + connectMode.ToString());
            applicationObject = application;
			addInInstance = addInInst;

			// The host calls OnStartupComplete only for add-ins loaded at startup, so for any
			// other connect mode it is called here.
			if(connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
			{
                System.Diagnostics.Trace.WriteLine("OnConnection Call OnStartupComplete()");
                OnStartupComplete(ref custom);
			}
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
            System.Diagnostics.Trace.WriteLine("OnDisconnection DisconnectMode: " + disconnectMode.ToString());
			// In the same way, OnBeginShutdown comes from the host only on shutdown, so other
			// unloads run the cleanup here.
			if(disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_HostShutdown)
			{
                System.Diagnostics.Trace.WriteLine("OnDisconnection Call OnBeginShutdown ");
                OnBeginShutdown(ref custom);
			}
			applicationObject = null;
            try
            {
                if (TraceLogFileStream != null)
                {
                    // Errors while removing the listener or closing the file are swallowed, so the
                    // unload still completes.
                    System.Diagnostics.Trace.Listeners.Remove("SMSCExcelAddIn");
                    TraceLogFileStream.Close();
                    TraceLogFileStream = null;
                }
            }
            catch (Exception)
            {
            }

            
        }

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
		/// Receives notification that the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		/// Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
            System.Diagnostics.Trace.WriteLine("OnStartupComplete");
            
            try
            {
                System.Diagnostics.Trace.WriteLine("OnStartupComplete Get Version ");
                // The version is read through late binding because applicationObject is untyped.
                // For example, "11.0" splits into "11", so Version is 11 and the command-bar path
                // runs.
                object obj = applicationObject.GetType().InvokeMember("Version",System.Reflection.BindingFlags.GetProperty,null,applicationObject,null);
                string[] Sn = obj.ToString().Split(new char[] { '.' });
                Int16 Version = Int16.Parse(Sn[0]); // 12 = ab 2007
                System.Diagnostics.Trace.WriteLine("OnStartupComplete Version:" + Version.ToString());
                // Versions 12 and later get their interface from the ribbon markup, so buttons are
                // created only for older hosts.
                if (Version < 12)
                {
                    // The buttons go on the bar named "Standard". The bar and the handler are kept
                    // in fields so OnBeginShutdown can remove them again.
                    SMSCBar = new ComBar(applicationObject,"Standard");
                    // create own Buttons
                    ButHandler = new ComButtonHandler(SMSCBar);
                    ButHandler.CreateButton("SMS Senden", "senden",
                        "SMS an ausgewählte nummern Senden", Resource.SMSCreator_16, true,
                        new ComButton.DelegateCommandBarButtonEvent_Click(butSendSMS_Click));
                    ButHandler.CreateButton("Einstellungen", "config",
                        "Einstellungen ändern", Resource.Config_16, true,
                        new ComButton.DelegateCommandBarButtonEvent_Click(butConfig_Click));
                }
            }
            catch (Exception ee)
            {
                // Any failure is traced and shown in a message box, and no retry is made. Buttons
                // created before the failure stay in place.
                System.Diagnostics.Trace.WriteLine("OnStartupComplete ee:" + ee.ToString());
                System.Windows.Forms.MessageBox.Show(ee.ToString());
            }
		}


        public void OnBeginShutdown(ref System.Array custom)
        {
            System.Diagnostics.Trace.WriteLine("OnBeginShutdown ");
            if (ButHandler != null)
            {
                // The buttons are deleted before the bar that holds them is handled.
                ButHandler.Delete();
                ButHandler = null;
            }
            if (SMSCBar != null)
            {
                try
                {
                    // Errors from deleting the bar are ignored so that the references below are
                    // still cleared.
                    SMSCBar.Handle.Delete();
                }
                catch (Exception)
                {
                }
                
                SMSCBar.Handle = null;
                SMSCBar = null;
            }
        }

       
        #region Button-Handling
        /// <summary>
        /// These handlers match the ComButton.DelegateCommandBarButtonEvent_Click signature. The
        /// cancel flag is left untouched.
        /// </summary>
        private void butSendSMS_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            Singleton<ButtonClickHandler>.UniqueInstance.OnSendClick(applicationObject);
        }

        private void butConfig_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            Singleton<ButtonClickHandler>.UniqueInstance.OnConfigClick(applicationObject);
        }
       #endregion 

        #region IRibbonExtensibility-Interface
		/// <summary>
		/// These overloads share names with the command-bar handlers but take an IRibbonControl,
		/// and they are public so the ribbon can call them.
		/// </summary>
		public void butSendSMS_Click(Microsoft.Office.Core.IRibbonControl control)
		{
            Singleton<ButtonClickHandler>.UniqueInstance.OnSendClick(applicationObject);
		}

		public void butConfig_Click(Microsoft.Office.Core.IRibbonControl control)
		{
            Singleton<ButtonClickHandler>.UniqueInstance.OnConfigClick(applicationObject);
		}

		public string GetCustomUI(string RibbonID)
		{
            // The same resource markup is returned whatever RibbonID is requested.
            return Resource.RibbonSMSC;
		}

		public stdole.IPictureDisp GetCustomImage(IRibbonControl control)
		{
            stdole.IPictureDisp image = null;
            // Any id not listed here returns null, meaning no image.
            switch (control.Id)
            {
                case "butConfig":
                    image = ImageConverter.Convert(Resource.Config);
                    break;
                case "butSendSMS":
                    image = ImageConverter.Convert(Resource.SMSCreator_24M);
                    break;
            }
            return image;
		}
        #endregion

    }
}
