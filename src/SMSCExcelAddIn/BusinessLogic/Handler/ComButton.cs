using System.Runtime.InteropServices;
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

namespace SMSCExcelAddIn.BusinessLogic.Handler
{
    /// <summary>
    /// Represents a ComButton.
    /// Helps you to deal with Buttons on a CommandBar (Hides the complicated Interfaces).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class ComButton
    {
        /// <summary>
        /// The ComBar this ComButton belongs to.
        /// </summary>
        public ComBar ComBar;

        /// <summary>
        /// The CommandBarButton (look into the object browser for it).
        /// </summary>
        public CommandBarButton ComBarButton;

        /// <summary>
        /// The CommandBarButtonEvents_Event (look into the object browser for it).
        /// </summary>
        public _CommandBarButtonEvents_Event ComButtonEvents;

        /// <summary>
        /// The delegate to your EventHandler.
        /// Use ComButton.ComBarButtonClick = new ComButton.DelegateCommandBarButtonEvent_Click(CommandBarButtonEvent_Click01); to set your EventHandler.
        /// </summary>
        public DelegateCommandBarButtonEvent_Click ComBarButtonClick;

        /// <summary>
        /// Adds a button to the ComBar and hooks the delegate to its Click.
        /// </summary>
        public ComButton(ComBar comBar, string caption, string tag, string tooltip, Bitmap bmpPicture, bool visible, DelegateCommandBarButtonEvent_Click comBarButtonClick)
        {
            ComBar = comBar;
            ComBarButton = (CommandBarButton)comBar.Handle.Controls.Add(MsoControlType.msoControlButton, Missing.Value, Missing.Value, Missing.Value, true);
            ComBarButton.Caption = caption;
            ComBarButton.Tag = tag;
            ComBarButton.TooltipText = tooltip;
            ComBarButton.Visible = visible;
            SetButtonImage(bmpPicture);

            ComBarButtonClick = comBarButtonClick;
            ComButtonEvents = (_CommandBarButtonEvents_Event)ComBarButton;
            ComButtonEvents.Click += new _CommandBarButtonEvents_ClickEventHandler(ComBarButtonClick);
        }

        /// <summary>
        /// Unhooks the delegate from the button's Click.
        /// </summary>
        public void FreeEvent()
        {
            ComButtonEvents.Click -= new _CommandBarButtonEvents_ClickEventHandler(ComBarButtonClick);
        }

        /// <summary>
        /// Private method to set the Button image.
        /// </summary>
        private void SetButtonImage(Bitmap bmpPicture)
        {
            try
            {
                //This style allows the Caption and Icon at the same time.
                ComBarButton.Style = MsoButtonStyle.msoButtonIconAndCaption;
                if (short.Parse(((Excel.Application)this.ComBar.Handle.Application).Version.Split(new char[] { '.' })[0]) > 9)
                {
                    stdole.IPictureDisp image = ImageConverter.Convert(bmpPicture);
                    //I try to set the image with the Caption.
                    ComBarButton.GetType().InvokeMember(
                       "Picture",
                       BindingFlags.Instance | BindingFlags.SetProperty |
                       BindingFlags.NonPublic | BindingFlags.Public,
                       null,
                       ComBarButton,
                       new object[] { image }
                   );
                }
                else
                {
                    //This is another possibility to set an image for the CommandBarButton.
                    //I write the bitmap into a MetaFile and put it into the clipboard.
                    //Excel 97 has no "Picture" Object.

                    //Create Metafile from Clipboard
                    PictureBox pb = new PictureBox();
                    if (Win32.Clipboard.OpenClipboard(pb.Handle))
                    {
                        Bitmap imgbmp = bmpPicture;
                        Graphics gfx = pb.CreateGraphics();
                        IntPtr hdc = gfx.GetHdc();

                        System.Drawing.Imaging.Metafile metfil = new System.Drawing.Imaging.Metafile(ComBarButton.Caption + "SampleMetafilegdiplus.emf", hdc);
                        gfx.ReleaseHdc(hdc);

                        gfx.Dispose();

                        gfx = Graphics.FromImage(metfil);
                        gfx.DrawImage(imgbmp, new Point(0, 0));
                        gfx.Dispose();
                        gfx = null;

                        IntPtr eh = metfil.GetHenhmetafile();
                        metfil.Dispose();
                        metfil = null;

                        Win32.Clipboard.EmptyClipboard();
                        Win32.Clipboard.SetClipboardData(Win32.Clipboard.CF_ENHMETAFILE, eh);
                        Win32.Clipboard.CloseClipboard();
                        ComBarButton.PasteFace();
                        if (Win32.Clipboard.OpenClipboard(pb.Handle))
                        {
                            Win32.Clipboard.EmptyClipboard();
                            Win32.Clipboard.CloseClipboard();
                        }

                        hdc = IntPtr.Zero;
                        eh = IntPtr.Zero;

                        imgbmp.Dispose();
                        imgbmp = null;
                    }
                    else
                    {
                        ComBarButton.Style = MsoButtonStyle.msoButtonCaption;
                    }
                    pb.Dispose();
                    pb = null;
                }
            }
            catch (Exception ee)
            {
                System.Diagnostics.Trace.WriteLine("SetButtonImage " + ee.ToString());
                MessageBox.Show(ee.ToString());
                ComBarButton.Style = MsoButtonStyle.msoButtonCaption;
            }
        }

        /// <summary>
        /// Deletes the CommandBarButton.
        /// </summary>
        public void Delete()
        {
            object t = System.Reflection.Missing.Value;
            ((Microsoft.Office.Core._CommandBarButton)ComBarButton).Delete(t);
            ComBarButton = null;
        }

        /// <summary>
        /// the delegate to use the ComButtonEvent.
        /// </summary>
        public delegate void DelegateCommandBarButtonEvent_Click(CommandBarButton control, ref bool cancelDefault);
    }
}
