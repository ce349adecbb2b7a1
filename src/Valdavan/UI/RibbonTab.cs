using System;
using System.Windows.Forms;

namespace Valdavan.UI
{
    /// <summary>
    /// A page of a RibbonControl.
    /// </summary>
    public class RibbonTab : TabPage
    {
    }
}
