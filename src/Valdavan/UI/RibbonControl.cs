using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Valdavan.UI
{
    /// <summary>
    /// Tab control whose pages are RibbonTabs.
    /// </summary>
    [Designer(typeof(TabControlExDesigner))]
    public class RibbonControl : TabControl
    {
        /// <summary>
        /// Return the tab whose header holds the client point, else null
        /// </summary>
        public RibbonTab GetTabItemByPoint(Point pt)
        {
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(pt))
                {
                    return TabPages[i] as RibbonTab;
                }
            }
            return null;
        }
    }
}
