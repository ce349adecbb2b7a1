/*
 * Drives the ribbon's designer through a DesignHost, invoking its verbs as a user would. The tests
 * expect verb 0 to add a named tab and select it, and verb 1 to remove the selected tab. They also
 * check that a click on a tab header selects that tab, and that docking to fill removes the move
 * and resize rules.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Demo;
using Valdavan.UI;
using Xunit;

namespace ControlLibrary.Tests
{
    public class TabControlExDesignerTests
    {
        static ISelectionService Selection(DesignHost host)
        {
            return (ISelectionService)host.Surface.GetService(typeof(ISelectionService));
        }

        [Fact]
        public void AddTabAddsNamedSelectedTabs()
        {
            DesignHost host = new DesignHost();
            // CreateName yields ribbonTab1, then ribbonTab2, because ribbonTab1 is already in the
            // container.
            host.Designer.Verbs[0].Invoke();
            host.Designer.Verbs[0].Invoke();

            Assert.Equal(2, host.Ribbon.TabCount);
            Assert.Equal("ribbonTab1", host.Ribbon.TabPages[0].Name);
            // The tab's caption is expected to be its site name.
            Assert.Equal("ribbonTab1", host.Ribbon.TabPages[0].Text);
            Assert.Equal("ribbonTab2", host.Ribbon.TabPages[1].Text);
            Assert.Same(host.Ribbon.TabPages[1], host.Ribbon.SelectedTab);
            Assert.Equal(2, host.Designer.Verbs.Count);
            Assert.True(host.Designer.Verbs[1].Enabled);
        }

        [Fact]
        public void RemoveTabRemovesTheSelectedTab()
        {
            DesignHost host = new DesignHost();
            // With no tabs, Remove Tab is expected to be disabled.
            Assert.False(host.Designer.Verbs[1].Enabled);
            // With no tab, Remove Tab changes nothing.
            Selection(host).SetSelectedComponents(new object[] { host.Host.RootComponent });
            host.Designer.Verbs[1].Invoke();
            Assert.Equal(0, host.Ribbon.TabCount);
            // Selection stays on the form root.
            Assert.Same(host.Host.RootComponent, Selection(host).PrimarySelection);

            host.Designer.Verbs[0].Invoke();
            host.Designer.Verbs[0].Invoke();
            TabPage first = host.Ribbon.TabPages[0];
            // Removes the selected tab, which is the last one added, so the first tab remains and
            // the selection moves to the ribbon.
            host.Designer.Verbs[1].Invoke();
            Assert.Equal(1, host.Ribbon.TabCount);
            Assert.Same(first, host.Ribbon.TabPages[0]);
            Assert.Same(host.Ribbon, Selection(host).PrimarySelection);
            host.Designer.Verbs[1].Invoke();
            Assert.Equal(0, host.Ribbon.TabCount);
            Assert.False(host.Designer.Verbs[1].Enabled);
        }

        [Fact]
        public void ClickOnATabHeaderSelectsThatTab()
        {
            DesignHost host = new DesignHost();
            host.Designer.Verbs[0].Invoke();
            host.Designer.Verbs[0].Invoke();
            using (Form form = new Form())
            {
                Control view = (Control)host.Surface.View;
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                // Lets the form create its handles and lay out, so GetTabRect returns real
                // positions.
                Application.DoEvents();

                Rectangle header = host.Ribbon.GetTabRect(0);
                // The message below carries zero parameters and no coordinates, so the cursor is
                // placed over the header centre first.
                Cursor.Position = host.Ribbon.PointToScreen(new Point(header.X + header.Width / 2, header.Y + header.Height / 2));
                Message m = Message.Create(host.Ribbon.Handle, (int)Win32.WM.LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
                // Sent through WindowTarget instead of posted, so it is handled before the asserts
                // run.
                host.Ribbon.WindowTarget.OnMessage(ref m);

                Assert.Same(host.Ribbon.TabPages[0], host.Ribbon.SelectedTab);
                Assert.Same(host.Ribbon.TabPages[0], Selection(host).PrimarySelection);
            }
        }

        [Fact]
        public void NoMoveOrResizeWhenDockedToFill()
        {
            DesignHost host = new DesignHost();
            // An undocked ribbon is expected to be movable.
            Assert.NotEqual(SelectionRules.None, host.Designer.SelectionRules & SelectionRules.Moveable);
            host.Ribbon.Dock = DockStyle.Fill;
            Assert.Equal(SelectionRules.Visible, host.Designer.SelectionRules);
        }
    }
}
