/*
 * Image helpers for toolbar buttons. One turns a .NET Image into the COM picture interface. The
 * other builds a mask bitmap that keeps only pixels of a given background colour.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SMSCExcelAddIn.BusinessLogic
{
    [ClassInterface(ClassInterfaceType.None), ComVisibleAttribute(false)]
    public class ImageConverter : AxHost
    {
        public ImageConverter() : base(null) { }

        /// <summary>
        /// Deriving from AxHost gives access to its protected static GetIPictureDispFromPicture; no
        /// instance is created for this call.
        /// </summary>
        static public stdole.IPictureDisp Convert(Image image)
        {
            return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
        }

        /// <summary>
        /// Works on a copy of the image, leaving the source untouched. Every pixel whose 32-bit
        /// value differs from the background colour's ARGB is set to 0, and background pixels stay
        /// as they are.
        /// </summary>
        public static unsafe Bitmap CreateMask(Image sourceImage, Color backgroundColor) 
        {
                int backgroundArgb = backgroundColor.ToArgb();
                Bitmap bitmap = new Bitmap(sourceImage);

                // Lock the bitmap's bits.
                Rectangle rect = new Rectangle(new Point(0, 0), bitmap.Size);
                System.Drawing.Imaging.BitmapData bmpData =
                    bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite,
                    bitmap.PixelFormat);


                unsafe
                {
                    // Get the address of the first line.
                    uint* ptr = (uint*)bmpData.Scan0;
                    // The locked bits are walked as one run of Width*Height 32-bit values from
                    // Scan0, one value per pixel.
                    int count = bitmap.Width * bitmap.Height;

                    for (int i = 0; i < count; i++)
                    {
                        if (backgroundArgb != (int)*ptr) *ptr = 0;
                        ptr++;
                    }
                }

                // Unlocking commits the changed pixels to the bitmap before it is returned.
                bitmap.UnlockBits(bmpData);

                return bitmap;
          
        }
    }
}
