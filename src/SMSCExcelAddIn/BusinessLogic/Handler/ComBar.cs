/*
 * Finds a command bar by name on an Office application object, reached by late-bound reflection,
 * and adds a new bar at the top when the lookup throws. Every failure is only traced, so Handle
 * can stay null.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Diagnostics;

// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic.Handler {
    [ClassInterface(ClassInterfaceType.None)]
	public class ComBar {
		CommandBar   p;	

		public CommandBar Handle {
			get { return p; }
			set { p = value; }
		}

		public ComBar (Object applicationObj, string barName) {
			Trace.WriteLine("ComBar Start");
			CommandBars cmdBars;
			try {
                // Reflection reads the CommandBars property, so any application object that
                // exposes it can be passed in.
                cmdBars = (CommandBars )applicationObj.GetType().InvokeMember("CommandBars",
                    System.Reflection.BindingFlags.GetProperty, null, applicationObj, null);
            } catch (Exception ee) {
				Trace.WriteLine("Invoke CommandBars faild ee:" + ee.ToString());
				cmdBars = null;
			}
			try {
				// A failed lookup throws, which is what sends control to the add branch. A null
				// cmdBars also lands there, the add fails too, and Handle stays null.
				Handle = cmdBars[barName];	

			} catch (Exception ex) {
				Trace.WriteLine("Get ComBarname " + barName + " faild ee:" + ex.ToString());
				try {
					Handle = cmdBars.Add(barName, MsoBarPosition.msoBarTop, true);
				} catch (Exception ex2) {
					Trace.WriteLine("Add ComBarname " + barName + " faild ee:" + ex2.ToString());
				}
				
			}
		}
	}
}
