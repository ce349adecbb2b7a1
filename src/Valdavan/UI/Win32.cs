using System;

namespace Valdavan.UI
{
    /// <summary>
    /// Window messages the designers handle.
    /// </summary>
    public static class Win32
    {
        public enum WM
        {
            LBUTTONDOWN = 0x0201,
        }
    }
}
