/*
 * Builds one window holding a two-tab ribbon, a status label and a Verbs menu. The Buttons tab
 * holds VistaButtons whose clicks are reported in the label. The Designer tab shows the view of a
 * DesignHost's design surface, and each selection change there puts the selected component's site
 * name in the label. The Verbs menu is rebuilt from the ribbon designer's verbs every time it
 * opens, so it always offers their current state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Valdavan.UI;
using WCL;

namespace Demo
{
    /// <summary>
    /// One window: VistaButtons on a "Buttons" tab, a RibbonControl in a design surface on a
    /// "Designer" tab.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Form form = new Form();
            form.Text = "Controls";
            form.Size = new Size(640, 480);
            Label status = new Label();
            status.Dock = DockStyle.Bottom;
            status.BorderStyle = BorderStyle.Fixed3D;

            RibbonControl ribbon = new RibbonControl();
            ribbon.Dock = DockStyle.Fill;
            RibbonTab buttons = new RibbonTab();
            buttons.Text = "Buttons";
            RibbonTab designer = new RibbonTab();
            designer.Text = "Designer";
            ribbon.TabPages.Add(buttons);
            ribbon.TabPages.Add(designer);

            string[] captions = { "&OK", "&Cancel" };
            for (int i = 0; i < captions.Length; i++)
            {
                VistaButton button = new VistaButton();
                button.Text = captions[i];
                // Strips the mnemonic marker, so "&OK" is named "OK" and a click reports "OK
                // clicked".
                button.Name = captions[i].Replace("&", "");
                // Buttons are 100 wide at x = 20 + i * 120, so at 20 and 140, leaving a 20-pixel
                // gap.
                button.SetBounds(20 + i * 120, 20, 100, 30);
                button.Click += delegate(object sender, EventArgs e)
                {
                    // Uses the sender rather than a loop variable, so each handler reports the
                    // button that raised it.
                    status.Text = ((Control)sender).Name + " clicked";
                };
                buttons.Controls.Add(button);
            }

            DesignHost host = new DesignHost();
            Control view = (Control)host.Surface.View;
            view.Dock = DockStyle.Fill;
            designer.Controls.Add(view);
            ISelectionService selection = (ISelectionService)host.Surface.GetService(typeof(ISelectionService));
            selection.SelectionChanged += delegate
            {
                IComponent primary = selection.PrimarySelection as IComponent;
                // An empty selection or an unsited component shows "Selected: " with no name.
                status.Text = "Selected: " + (primary == null || primary.Site == null ? "" : primary.Site.Name);
            };

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem verbs = new ToolStripMenuItem("Verbs");
            // Placeholder shown only until the first opening replaces the items.
            verbs.DropDownItems.Add("(none)");
            verbs.DropDownOpening += delegate
            {
                // Rebuilt on every opening so that each item's Enabled state matches its verb at
                // that moment.
                verbs.DropDownItems.Clear();
                foreach (DesignerVerb verb in host.Designer.Verbs)
                {
                    // Copied per iteration so each click handler invokes its own verb and not the
                    // last one the loop saw.
                    DesignerVerb v = verb;
                    ToolStripItem item = verbs.DropDownItems.Add(v.Text, null, delegate { v.Invoke(); });
                    item.Enabled = v.Enabled;
                }
            };
            menu.Items.Add(verbs);

            // Docking is laid out from the last-added control back, so the menu takes the top, the
            // label the bottom, and the ribbon fills what is left.
            form.Controls.Add(ribbon);
            form.Controls.Add(status);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;
            Application.Run(form);
        }
    }
}
