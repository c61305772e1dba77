/*
 * Provides a base display page with an optional headline strip bound to a variable, and a logo
 * drawn in the bottom-right corner when nothing covers it. The constructor loads the logo and
 * builds the headline panels, then runs the overlap check. That check runs again on resize and on
 * ShowLogo changes, and OnPaint reads its cached result. Connection-state and language changes go
 * depth-first to every descendant that implements the variable-manager interfaces, and only then
 * to the base class. Derived pages report per-variable change flags through OnVarChanged, which
 * keeps a set of names and raises OnChanged whenever that set grows or shrinks.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELBERO.BaseUI.GenericControl;
using SDKTYPELIBLib;
using System.Reflection;
using SELBERO.BaseUI;
using System.Drawing;
using System.Collections;

namespace SELBERO.PF.BaseUi.UI.Display
{
    [ComVisible(false)]
    public class ctrlBaseDisplayControl : BaseDisplayControl
    {
        /// <summary>
        /// Mirrors the Win32 NCCALCSIZE_PARAMS layout field for field, so the field order must not
        /// change.
        /// </summary>
        [ComVisible(false)]
        private struct WinAPI_NCCALCSIZE_PARAMS
        {
            public WinAPI_RECT rgrc0;
            public WinAPI_RECT rgrc1;
            public WinAPI_RECT rgrc2;
            public IntPtr lppos;
        }

        [ComVisible(false)]
        private struct WinAPI_RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Flag values for SetWindowPos; SWP_DRAWFRAME/SWP_FRAMECHANGED and
        /// SWP_NOOWNERZORDER/SWP_NOREPOSITION share values because Win32 defines them as aliases of
        /// each other.
        /// </summary>
        [ComVisible(false)]
        private struct WinAPI_SWP
        {
            public const int SWP_NOSIZE = 0x0001;
            public const int SWP_NOMOVE = 0x0002;
            public const int SWP_DRAWFRAME = 0x0020;
            public const int SWP_FRAMECHANGED = 0x0020;
            public const int SWP_NOCOPYBITS = 0x0100;
            public const int SWP_NOZORDER = 0x0004;
            public const int SWP_NOREDRAW = 0x0008;
            public const int SWP_NOACTIVATE = 0x0010;
            public const int SWP_SHOWWINDOW = 0x0040;
            public const int SWP_HIDEWINDOW = 0x0080;
            public const int SWP_NOOWNERZORDER = 0x0200;
            public const int SWP_NOREPOSITION = 0x0200;
            public const int SWP_NOSENDCHANGING = 0x0400;
        }

        /// <summary>
        /// The BORDERWIDTH
        /// </summary>
        private const int CBORDERWIDTH = 1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Panel panelTopLeft;
        /// <summary>
        /// Loaded once in the constructor from an embedded resource, with white made transparent;
        /// every logo position calculation reads its Width and Height, so it must exist before any
        /// resize occurs.
        /// </summary>
        private Bitmap m_Logo;
        /// <summary>
        /// Cached result of UpdateLogoVisibleState; OnPaint draws the logo only when both this flag
        /// and m_ShowLogo are true.
        /// </summary>
        private bool m_LogoVisible;
        protected Panel panelTop;
        private Panel panelHeadline;
        private BaseLabel lblHeadline;

        [DllImport("User32.dll")]
        private static extern bool SetWindowPos(
            IntPtr hWnd,           // Window handle
            IntPtr hWndInsertAfter,    // Placement-order handle
            int X,                  // Horizontal position
            int Y,                  // Vertical position
            int cx,                 // Width
            int cy,                 // Height
            uint uFlags);

        [DllImport("User32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("User32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ctrlBaseDisplayControl"/> class.
        /// </summary>
        private ctrlBaseDisplayControl()
            : this(String.Empty, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ctrlBaseDisplayControl"/> class.
        /// </summary>
        /// <param name="displayname">The displayname.</param>
        /// <param name="showlogo">if set to <c>true</c> [showlogo].</param>
        public ctrlBaseDisplayControl(string displayname, bool showlogo)
            : this(displayname, showlogo, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ctrlBaseDisplayControl"/> class.
        /// </summary>
        /// <param name="displayname">The displayname.</param>
        /// <param name="showlogo">if set to <c>true</c> [showlogo].</param>
        /// <param name="showheadline">if set to <c>true</c> [showheadline].</param>
        public ctrlBaseDisplayControl(string displayname, bool showlogo, bool showheadline)
            : this(displayname, showlogo, showheadline, "")
        {
        }

        /// <summary>
        /// An empty headervariablename makes the headline bind to displayname instead. The base
        /// always receives false here, and this class handles the logo itself.
        /// </summary>
        public ctrlBaseDisplayControl(string displayname, bool showlogo, bool showheadline, string headervariablename)
            : base(displayname, false)
        {
            m_ChangedVars = new ArrayList();

            if (headervariablename == "")
                headervariablename = displayname;

            // Load image logo
            Assembly a = Assembly.GetAssembly(Type.GetType("SELBERO.PF.BaseUi.UI.Controls.ctrlHeaderControl"));
            // The logo must be loaded before InitializeComponent, because setting Size there can
            // raise OnResize, which calls UpdateLogoVisibleState and reads m_Logo.
            m_Logo = new Bitmap(a.GetManifestResourceStream("SELBERO.PF.BaseUi.UI.Resources.logo.gif"));
            m_Logo.MakeTransparent(Color.White);
            m_ShowLogo = showlogo;

            // m_ChangedVars and m_Logo are ready before this call, so handlers triggered while the
            // panels are being built find them set.
            InitializeComponent();

            // ResizeRedraw repaints the whole surface on every resize, which is needed because the
            // logo position follows the bottom-right corner.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // Runs after InitializeComponent so that the overlap check already sees the headline
            // panels among the children.
            UpdateLogoVisibleState();

            lblHeadline.VariableName = headervariablename;
            // Default
            panelTop.Visible = showheadline;
            // Panel and label both start hidden unless showheadline is true; the ShowHeadline
            // property later toggles only panelTop.
            lblHeadline.Visible = showheadline;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelTopLeft = new System.Windows.Forms.Panel();
            this.panelHeadline = new System.Windows.Forms.Panel();
            this.lblHeadline = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblHeadline);
            this.panelTop.Controls.Add(this.panelTopLeft);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(508, 40);
            this.panelTop.TabIndex = 85;
            // 
            // panelTopLeft
            // 
            this.panelTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopLeft.Location = new System.Drawing.Point(0, 0);
            this.panelTopLeft.Name = "panelTopLeft";
            this.panelTopLeft.Size = new System.Drawing.Size(12, 40);
            this.panelTopLeft.TabIndex = 0;
            // 
            // panelHeadline
            // 
            this.panelHeadline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelHeadline.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeadline.Location = new System.Drawing.Point(0, 0);
            this.panelHeadline.Name = "panelHeadline";
            this.panelHeadline.Size = new System.Drawing.Size(508, 1);
            this.panelHeadline.TabIndex = 86;
            // 
            // lblHeadline
            // 
            this.lblHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeadline.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadline.Location = new System.Drawing.Point(12, 0);
            this.lblHeadline.Name = "lblHeadline";
            this.lblHeadline.Size = new System.Drawing.Size(496, 40);
            this.lblHeadline.TabIndex = 85;
            this.lblHeadline.Text = "#HEADLINE#";
            this.lblHeadline.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblHeadline.UseValidity = false;
            this.lblHeadline.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.DirectIfPossible;
            // 
            // ctrlBaseDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeadline);
            this.Name = "ctrlBaseDisplayControl";
            this.Size = new System.Drawing.Size(508, 200);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Gets or sets a value indicating whether [show logo].
        /// </summary>
        /// <value><c>true</c> if [show logo]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowLogo
        {
            get
            { return m_ShowLogo; }
            set
            {
                m_ShowLogo = value;
                // Re-runs the overlap check, and OnPaint reads the result on its next pass.
                UpdateLogoVisibleState();
            }
        }
        private bool m_ShowLogo = true;

        /// <summary>
        /// Gets or sets the clip rectangle.
        /// </summary>
        /// <value>The clip rectangle.</value>
        public Rectangle ClipRectangle
        {
            get
            { return m_ClipRectangle; }
            set
            {
                m_ClipRectangle = value;
                // Invalidate triggers a repaint; UpdateLogoVisibleState treats the stored
                // rectangle as an extra area that the logo must not overlap.
                this.Invalidate();
            }
        }

        private Rectangle m_ClipRectangle = Rectangle.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether [show headline].
        /// </summary>
        /// <value><c>true</c> if [show headline]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowHeadline
        {
            get
            { return panelTop.Visible; }
            set
            {
                panelTop.Visible = value;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowHeadlineSeparator
        {
            get
            { return panelHeadline.Visible; }
            set
            {
                panelHeadline.Visible = value;
            }
        }

        private bool m_SupportDifferentStateIcon = true;
        /// <summary>
        /// Gets or sets a value indicating whether [support different state icon].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [support different state icon]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportDifferentStateIcon
        {
            get { return m_SupportDifferentStateIcon; }
            set
            {
                // Only direct children of type ctrlVariableControl are updated here; children
                // added later get the same setting in OnControlAdded. A value of true maps to
                // ShowAlways and false maps to ShowNever.
                if (m_SupportDifferentStateIcon != value)
                {
                    m_SupportDifferentStateIcon = value;
                    foreach (Control c in this.Controls)
                    {
                        ctrlVariableControl v = c as ctrlVariableControl;
                        if (v != null)
                        {
                            v.StatusVisible = m_SupportDifferentStateIcon ? enumStatusVisibilty.ShowAlways : enumStatusVisibilty.ShowNever;
                        }
                    }
                }
            }
        }        

        /// <summary>
        /// Occurs when [on changed].
        /// </summary>
        public event DelegateOnChanged OnChanged;

        /// <summary>
        /// With NOSIZE, NOMOVE, NOZORDER and NOACTIVATE the call leaves position, size, z-order and
        /// activation unchanged. FRAMECHANGED makes Windows send WM_NCCALCSIZE again and redraw the
        /// frame. Reading Handle creates the window handle if it does not exist yet.
        /// </summary>
        private void invalidateNC()
        {
            SetWindowPos(this.Handle, IntPtr.Zero, 0, 0, 0, 0,
                WinAPI_SWP.SWP_NOSIZE | WinAPI_SWP.SWP_NOMOVE | WinAPI_SWP.SWP_NOACTIVATE | WinAPI_SWP.SWP_NOZORDER | WinAPI_SWP.SWP_FRAMECHANGED);
        }

        #endregion

        #region Overrides
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ctrlVariableControl vc = e.Control as ctrlVariableControl;
            if (vc != null)
            {
                vc.StatusVisible = m_SupportDifferentStateIcon ? enumStatusVisibilty.ShowAlways : enumStatusVisibilty.ShowNever;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // The frame is refreshed before the base handles the resize, and then the logo overlap
            // is recomputed for the new size.
            invalidateNC();
            base.OnResize(e);
            UpdateLogoVisibleState();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The background is cleared first, so a logo drawn at the previous size does not
            // remain on screen.
            g.Clear(this.BackColor);
            // Ensure we can draw our logo
            if (this.Width > 1 && this.Height > 1)
            {
                // Only draw our logo if no control overlaps it
                if (m_LogoVisible && m_ShowLogo)
                    g.DrawImage(m_Logo, this.Width - m_Logo.Width - 4, this.Height - m_Logo.Height - 4);
            }

            // Base painting runs after the logo, so anything it draws lands on top.
            base.OnPaint(e);
        }
        #endregion

        #region Inherited interface

        /// <summary>
        /// Walks the control tree depth-first. Each child that implements IBaseVariableManager is
        /// notified, and then its own children are visited, so managers at any depth receive the
        /// new state. For example, this → panel → M notifies M and then M's children.
        /// </summary>
        private void OnConnectionStatusChange(Control ctrlcontainer, enumSDKConnectionState newstate)
        {
            foreach (Control c in ctrlcontainer.Controls)
            {
                if (c is IBaseVariableManager)
                {
                    ((IBaseVariableManager)c).OnConnectionStatusChange(newstate);
                }
                OnConnectionStatusChange(c, newstate);
            }
        }
        /// <summary>
        /// Uses the same depth-first walk as the connection-state overload, but for
        /// IBaseVariableManager2 and the language id.
        /// </summary>
        private void OnLanguageIdChange(Control ctrlcontainer, string languageid)
        {
            foreach (Control c in ctrlcontainer.Controls)
            {
                if (c is IBaseVariableManager2)
                {
                    ((IBaseVariableManager2)c).OnLanguageIdChange(languageid);
                }
                OnLanguageIdChange(c, languageid);
            }
        }

        #endregion

        #region Logo support

        /// <summary>
        /// Places the logo rectangle 2 pixels in from the bottom-right corner and hides the logo if
        /// any direct child's bounds, or a non-empty ClipRectangle, intersect it. For example, at
        /// 508×200 with a 100×30 logo the rectangle is (406,168,100,30); the headline strip docked
        /// at the top does not reach it, so the logo stays visible.
        /// </summary>
        private void UpdateLogoVisibleState()
        {
            Rectangle logorect = new Rectangle(
                this.Width - m_Logo.Width - 2,
                this.Height - m_Logo.Height - 2,
                m_Logo.Width, m_Logo.Height
            );
            m_LogoVisible = true;
            foreach (Control c in this.Controls)
            {
                // Only draw our logo if no control overlaps it
                Rectangle crect = new Rectangle(c.Location, c.Size);
                if (logorect.IntersectsWith(crect))
                {
                    m_LogoVisible = false;
                    // One overlap is enough to hide the logo, so the loop stops early.
                    break;
                }
            }
            // Try 
            if (m_LogoVisible && !m_ClipRectangle.IsEmpty)
            {
                if (logorect.IntersectsWith(m_ClipRectangle))
                {
                    m_LogoVisible = false;
                }
            }
        }

        /// <summary>
        /// Names of the variables currently flagged as changed; each name appears at most once.
        /// </summary>
        private ArrayList m_ChangedVars;
        #endregion

        #region designer
        /// <summary>
        /// The headline binds to headlinename when one is given and to name otherwise, matching the
        /// constructor's fallback.
        /// </summary>
        public void SetDisplayName(string name, string headlinename = "")
        {
            base.SetDisplayName(name);
            if (headlinename == "")
                lblHeadline.VariableName = name;
            else
                lblHeadline.VariableName = headlinename;
        }

        protected void OnVarChanged(object source, bool changeflag)
        {
            IBaseVariable v = source as IBaseVariable;
            // The count taken before the update decides whether the set actually changed.
            int count = m_ChangedVars.Count;
            if (changeflag)
            {
                if (!m_ChangedVars.Contains(v.VariableName))
                {
                    m_ChangedVars.Add(v.VariableName);
                }
            }
            else
            {
                if (m_ChangedVars.Contains(v.VariableName))
                {
                    m_ChangedVars.Remove(v.VariableName);
                }
            }
            // Fires only on transitions: flagging A twice raises the event once. If A and B are
            // both flagged, clearing A raises OnChanged(this, false) even though B is still
            // flagged.
            if (count != m_ChangedVars.Count && OnChanged != null)
            {
                OnChanged(this, changeflag);
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Descendants are notified before the base class handles the new state; OnLanguageIdChange
        /// below follows the same order.
        /// </summary>
        protected override void OnConnectionStatusChange(enumSDKConnectionState newstate)
        {
            OnConnectionStatusChange(this, newstate);
            base.OnConnectionStatusChange(newstate);
        }

        public override void OnLanguageIdChange(string languageid)
        {
            OnLanguageIdChange(this, languageid);
            base.OnLanguageIdChange(languageid);
        }
        #endregion

        #region Help
        protected void btHelp_Click(object sender, EventArgs e)
        {
            // A help button with a topic of its own opens that topic, any other the page's.
            BaseButton button = sender as BaseButton;
            base.ShowHelp((button != null) ? button.HelpContextId : null);
        }
        #endregion
    }


}
