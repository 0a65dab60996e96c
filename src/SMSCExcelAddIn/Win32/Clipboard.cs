using System;
using System.Runtime.InteropServices;

namespace SMSCExcelAddIn.Win32
{
    /// <summary>
    /// The user32 clipboard calls that put a button face on the clipboard for Excel 97.
    /// </summary>
    public static class Clipboard
    {
        public const uint CF_ENHMETAFILE = 14;

        [DllImport("user32.dll")]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        public static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

        [DllImport("user32.dll")]
        public static extern bool CloseClipboard();
    }
}
