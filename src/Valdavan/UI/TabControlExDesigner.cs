using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

namespace Valdavan.UI
{
    /// <summary>
    /// Designer for RibbonControl. It adds "Add Tab" and "Remove Tab" verbs and lets a tab be
    /// selected on the design surface by clicking its header.
    /// </summary>
    public class TabControlExDesigner : ParentControlDesigner
    {
        #region Members
        private DesignerVerbCollection m_verbs = new DesignerVerbCollection();
        private IDesignerHost m_DesignerHost = null;
        ISelectionService m_SelectionService = null;
        #endregion

        #region Constants
		private const int WM_NCHITTEST = 0x0084;
		private const int HTTRANSPARENT = -1;
		private const int HTCLIENT = 1;
		private const int TCM_HITTEST = 0x130D;
		#endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public TabControlExDesigner()
        {
            DesignerVerb dv   = new DesignerVerb("Add Tab", new EventHandler(OnAddPage));
            DesignerVerb dv2  = new DesignerVerb("Remove Tab", new EventHandler(OnRemovePage));
            m_verbs.AddRange(new DesignerVerb[] { dv, dv2 });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="component"></param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Return the designer verbs
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Index 1 is treated as "Remove Tab", so its enabled state is only adjusted while
                // the collection holds exactly two verbs.
                if (m_verbs.Count == 2)
                {
                    RibbonControl ctrl = Control;

                    if (ctrl.TabCount > 0)
                    {
                        m_verbs[1].Enabled = true;
                    }
                    else
                    {
                        m_verbs[1].Enabled = false;
                    }
                }
                return m_verbs;
            }
        }

        /// <summary>
        /// Get the designer host
        /// </summary>
        public IDesignerHost DesignerHost
        {
            get
            {
                if (m_DesignerHost == null)
                {
                    // The service is looked up once and cached. GetService returns null while the
                    // designer is not sited.
                    m_DesignerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
                }
                return m_DesignerHost;
            }
        }

        /// <summary>
        /// Selection Service
        /// </summary>
        public ISelectionService SelectionService
        {
            get
            {
                if (m_SelectionService == null)
                {
                    m_SelectionService = (ISelectionService)GetService(typeof(ISelectionService));
                }
                return m_SelectionService;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Add new tab when double click designer verb "Add Tab"
        /// </summary>
        private void OnAddPage(object sender, System.EventArgs e)
        {
            // Get control
            RibbonControl ctrl = Control;
            Control.ControlCollection old = ctrl.Controls;
            // Indicate TabPages property will change
            RaiseComponentChanging(TypeDescriptor.GetProperties(ctrl)["TabPages"]);
            // Create new tab page
            RibbonTab page = (RibbonTab)DesignerHost.CreateComponent(typeof(RibbonTab));
            // The caption starts as the unique name the host generated, for example "ribbonTab1".
            page.Text = page.Name;
            ctrl.TabPages.Add(page);
            // Notify designer that TabPages property did change
            RaiseComponentChanged(TypeDescriptor.GetProperties(ctrl)["TabPages"], old, ctrl.TabPages);
            // Select this page
            ctrl.SelectedTab = page;
            SetVerbs();
        }

        /// <summary>
        /// Remove tab when double click designer verb "Remove Tab"
        /// </summary>
        private void OnRemovePage(object sender, System.EventArgs e)
        {
            RibbonControl ctrl = Control;
            Control.ControlCollection old = ctrl.Controls;
            // If no page is available don't bother
            if (ctrl.SelectedIndex < 0) return;
            // Indicate TabPages property will change
            RaiseComponentChanging(TypeDescriptor.GetProperties(ctrl)["TabPages"]);
            // Destroy page
            DesignerHost.DestroyComponent(ctrl.TabPages[ctrl.SelectedIndex]);
            // Notify designer that TabPages property did change
            RaiseComponentChanged(TypeDescriptor.GetProperties(ctrl)["TabPages"], old, ctrl.TabPages);
            // Select the control itself
            SelectionService.SetSelectedComponents(new IComponent[] { ctrl }, SelectionTypes.Auto);
            SetVerbs();
        }

        /// <summary>
        /// Set vebs base on Tab count
        /// 1. No Tab -> disable Remove
        /// 2. One or more Tabs -> enable Remove
        /// </summary>
        private void SetVerbs()
        {
            RibbonControl ctrl = Control;
            switch (ctrl.TabPages.Count)
            {
                // Index 1 is the "Remove Tab" verb. It is disabled only when no tab is left to
                // remove.
                case 0:
                    Verbs[1].Enabled = false;
                    break;
                case 1:
                    Verbs[1].Enabled = true;
                    break;
                default:
                    Verbs[1].Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Catch window procedure
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handles the message first so its hit-test result can be inspected and
            // replaced below.
            base.WndProc(ref m);

			if (m.Msg == WM_NCHITTEST)
			{
				// HTTRANSPARENT would pass the mouse to the window underneath. Reporting HTCLIENT
				// keeps clicks on the control, so the tab click below can be handled.
				if (m.Result.ToInt32() == HTTRANSPARENT)
				{
					m.Result = (System.IntPtr) HTCLIENT;
				}
			}
			else if (m.Msg == (int) Win32.WM.LBUTTONDOWN)
			{
                //Select a TabPage of a TabControl at design-time
                Point pt = Control.PointToClient(Cursor.Position);
                // A hit makes the clicked tab both the displayed tab and the designer selection,
                // so its properties show in the grid.
                RibbonTab clickedTab = Control.GetTabItemByPoint(pt);

                if (clickedTab != null)
                {
                    Control.SelectedTab = clickedTab;
                    ArrayList selectedComponents = new ArrayList();
                    selectedComponents.Add(clickedTab);

                    ISelectionService selectionService = (ISelectionService)GetService(typeof(ISelectionService));
                    selectionService.SetSelectedComponents(selectedComponents);
                }
			}
        }

        /// <summary>
        /// Parent controls as the base designer does
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public override bool CanParent(Control control)
        {
            return base.CanParent(control);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Add the contained tabPages to the AssociatedComponents property. 
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                // Returning the tab pages makes designer operations on the control, such as copy
                // or delete, carry its pages along.
                return Control.TabPages;
            }
        }

        /// <summary>
        /// Returns the typed component we're designing. 
        /// </summary>
        public new virtual RibbonControl Control
        {
            get
            {
                // This is null if the designed component is not a RibbonControl.
                return base.Control as RibbonControl;
            }
        }

        /// <summary>
        /// This lets TabPages be selected merely by clicking on them. 
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            // Tab hit testing is only done once the control itself is selected. Otherwise the base
            // rules decide.
            if (SelectionService.PrimarySelection == Control)
            {
                TCHITTESTINFO htInfo = new TCHITTESTINFO();
                htInfo.pt = Control.PointToClient(point);
                htInfo.flags = 0;
                Message m = new Message();
                m.HWnd = Control.Handle;
                m.Msg = TCM_HITTEST;
                // The message takes a pointer in LParam, so the struct is copied to unmanaged
                // memory and freed straight after the call.
                IntPtr lpMem = Marshal.AllocHGlobal(Marshal.SizeOf(htInfo));
                Marshal.StructureToPtr(htInfo, lpMem, false);
                m.LParam = lpMem;
                base.WndProc(ref m);
                Marshal.FreeHGlobal(lpMem);
                // A result of -1 means no tab lies under the point.
                if (m.Result.ToInt32() != -1)
                {
                    return htInfo.flags != TabControlHitTest.TCHT_NOWHERE;
                }
            }
            return base.GetHitTest(point);
        }

        /// <summary>
        /// Normally, the tabControl shows an overlay sheet with the insertion bar in it.  
        /// Because the overlay interferes with dragging pages between tabcontrols, 
        /// all paint operations in the parent designer are suppressed, thus hiding the sheet. 
        /// </summary>
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
        }
        #endregion

        #region SelectionRules

        /// <summary>
        /// Adjust Tabcontrol SelectionRules (no sizing when docked to fill)
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                RibbonControl ctrl = Control;

                // A fill-docked control gets no move or resize handles, only the selection frame.
                if (ctrl.Dock == DockStyle.Fill)
                {
                    return SelectionRules.Visible;
                }
                else
                {
                    return base.SelectionRules;
                }
            }
        }
        #endregion

        #region Sub-class / Enum / Structure

        /// <summary>
        /// TabControlHitTest
        /// </summary>
        private enum TabControlHitTest
        {
            /// <summary>
            /// These mirror the native TCHT_ flags. TCHT_ONITEM is ICON | LABEL (2 | 4 = 6).
            /// </summary>
            TCHT_NOWHERE = 1,
            TCHT_ONITEMICON = 2,
            TCHT_ONITEMLABEL = 4,
            TCHT_ONITEM = 6,
        }

        /// <summary>
        /// TCHITTESTINFO
        /// </summary>
        private struct TCHITTESTINFO
        {
            public Point pt;
            public TabControlHitTest flags;
        }
        #endregion
    }
}
