/*
 * Checks that the hit test returns the tab whose header contains a point and returns null for a
 * point outside every header.
 */
using System;
using System.Drawing;
using Valdavan.UI;
using Xunit;

namespace ControlLibrary.Tests
{
    public class RibbonControlTests
    {
        [Fact]
        public void GetTabItemByPointFindsTheHeaderUnderThePoint()
        {
            RibbonControl ribbon = new RibbonControl();
            ribbon.Size = new Size(300, 200);
            RibbonTab first = new RibbonTab();
            first.Text = "First";
            RibbonTab second = new RibbonTab();
            second.Text = "Second";
            ribbon.TabPages.Add(first);
            ribbon.TabPages.Add(second);
            // Creates the handle so that GetTabRect returns real header rectangles.
            ribbon.CreateControl();

            Rectangle header = ribbon.GetTabRect(1);
            Assert.Same(second, ribbon.GetTabItemByPoint(new Point(header.X + header.Width / 2, header.Y + header.Height / 2)));
            // In a 300x200 control, (150,150) lies in the page body below the headers.
            Assert.Null(ribbon.GetTabItemByPoint(new Point(150, 150)));
        }
    }
}
