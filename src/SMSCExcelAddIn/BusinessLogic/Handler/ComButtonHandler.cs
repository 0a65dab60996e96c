/*
 * Owns the command-bar buttons created on one ComBar and removes them again. Delete frees each
 * button's event and deletes it, ignoring failures, then empties the list. A second call, such as
 * the finalizer after an explicit call, therefore finds nothing to do.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

using System.Windows.Forms;
using System.Drawing;

namespace SMSCExcelAddIn.BusinessLogic.Handler
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ComButtonHandler
    {
        public ComBar ComBar;

        private List<ComButton> _ComButtons;

        public ComButtonHandler(ComBar comandBar)
        {
            _ComButtons = new List<ComButton>();
            this.ComBar = comandBar;
        }

        public void CreateButton(string buttonName, string tag, string toolTip, System.Drawing.Bitmap bmpPicture, bool visible, ComButton.DelegateCommandBarButtonEvent_Click comBarButtonClick)
        {
            ComButton comButton = new ComButton(this.ComBar, buttonName, tag, toolTip, bmpPicture, visible, comBarButtonClick);
            // Buttons are kept so that Delete can remove them later.
            _ComButtons.Add(comButton);
        }

        /// <summary>
        /// The same cleanup also runs when the runtime finalizes the handler.
        /// </summary>
        ~ComButtonHandler()
        {
            Delete();
        }

        public void Delete()
        {
            foreach (ComButton cbutn in _ComButtons)
            {
                try
                {
                    cbutn.FreeEvent();
                    cbutn.Delete();
                }
                catch
                {
                    // when workbook is closed before, there are no buttons left
                }
            }
            _ComButtons.Clear();
        }

    }
}
