using System.Collections.Generic;

namespace SMSCExcelAddIn.BusinessLogic.Handler
{
    class ComButtonHandler
    {

        private ComBar ComBar;

        private List<ComButton> ComButtons;

        public ComButtonHandler(ComBar comBar)
        {
            ComBar = comBar;
            ComButtons = new List<ComButton>();
        }

        ~ComButtonHandler()
        {
            Delete();
        }

        public void Delete()
        {
            //I try to delete all my ComButtons.
            if (ComButtons.Count > 0)
                foreach (ComButton ComButton in ComButtons)
                    try{ComButton.Delete();}catch{}
							// when workbook is closed before, there are no buttons left
        }
        public void CreateButton(string caption, string tag, string tooltip, System.Drawing.Bitmap image, bool isenabled, ComButton.DelegateCommandBarButtonEvent_Click comButtonEvent)
        {
            ComButtons.Add(new ComButton(ComBar, caption, tag, tooltip, image, isenabled, comButtonEvent));
        }
    }
}
