/*
 * A selectable tree item drawn as a bordered box holding an LED, an optional different-state icon
 * and a caption. Buttons that share a parent behave like a radio group: checking one unchecks its
 * ctrlTreeButton siblings, and both a click and gaining focus check it. After InitializeControl
 * supplies a component manager, it observes the label of VariableName and replaces its caption
 * with each update. Most IBaseVariable members are fixed stubs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SDKTYPELIBLib;
using SELBERO.PF.BaseUi.General;
using SELBERO.BaseUI;
using CWGenericSDKModule;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.PF.BaseUi.UI.Controls
{
    public class ctrlTreeButton : UserControl, IBaseVariableManager, IXPLabelModuleObserverCallback, IBaseVariable
    {
        private IContainer components;
        private ctrlLED ctrlLED;

        private string m_SDKVariable = "";
        private enumSDKAccessType m_SDKAccessType = enumSDKAccessType.enumSDKOffline;

        private int m_SDKVariableId = 0;
        private IXPComponentManager m_ComponentManager = null;
        private IBaseDisplayManager m_DisplayManager = null;

        /// <summary>
        /// Colour for the checked LED state and for the drawn border.
        /// </summary>
        private Color m_Color = UiConsts.CCOLOR_PFCOLOR;

        /// <summary>
        /// Raised by SetChecked each time the checked state actually changes.
        /// </summary>
        public event EventHandler<EventArgs> CheckChanged;

        private bool m_Checked;
        private PictureBox picDifferentState;
        /// <summary>
        /// The icon shows only when this and m_SupportDifferentStateIcon are both true.
        /// </summary>
        private bool m_DifferentStateVisible;
        private bool m_SupportDifferentStateIcon = true;

        public ctrlTreeButton()
        {
            this.InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.Text = "ctrlTreeButton";

            this.ctrlLED.BorderColor = Color.FromArgb(100, 120, 137);
            this.ctrlLED.BorderWidth = 2;

            // Pairs LED value 2, the value SetChecked uses for the checked state, with m_Color.
            ctrlLED.SetColorValue(2, this.m_Color, this.m_Color);

            this.ctrlLED.Click += new EventHandler(ctrlLED_Click);
            // A click anywhere on the item selects it, also where a click gives it no focus (Mono).
            this.Click += new EventHandler(ctrlLED_Click);
        }

        /// <summary>
        /// Changes only this button, leaving its siblings alone. CheckChanged fires before the LED
        /// is updated, so handlers see the new Checked value but the old LED value.
        /// </summary>
        private void SetChecked(bool value)
        {
            if (m_Checked != value)
            {
                m_Checked = value;

                OnCheckChanged(new EventArgs());

                if (m_Checked)
                {
                    this.ctrlLED.Value = 2;
                }
                else
                {
                    this.ctrlLED.Value = 0;
                }

                this.Invalidate();
            }
        }

        protected void OnCheckChanged(EventArgs e)
        {
            if (CheckChanged != null)
            {
                CheckChanged(this, e);
            }
        }

        public bool SupportDifferentStateIcon
        {
            set
            {
                if (m_SupportDifferentStateIcon != value)
                {
                    m_SupportDifferentStateIcon = value;

                    this.picDifferentState.Visible = this.m_DifferentStateVisible && value;

                    this.Invalidate();
                }
            }
            get
            {
                return m_SupportDifferentStateIcon;
            }
        }

        /// <summary>
        /// Checking first unchecks every other ctrlTreeButton with the same parent, each raising
        /// its own CheckChanged, and then checks this one. Unchecking, or a button with no parent,
        /// touches only this button.
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_Checked;
            }
            set
            {
                if (m_Checked != value)
                {
                    if (value && this.Parent != null)
                    {
                        foreach (Control ctrl in this.Parent.Controls)
                        {
                            if (ctrl != this && ctrl is ctrlTreeButton)
                            {
                                ((ctrlTreeButton)ctrl).SetChecked(false);
                            }
                        }
                    }

                    this.SetChecked(value);
                }
            }
        }

        public bool DifferentStateVisible
        {
            get
            {
                return m_DifferentStateVisible;
            }
            set
            {
                if (m_DifferentStateVisible != value)
                {
                    m_DifferentStateVisible = value;

                    this.picDifferentState.Visible = value && this.m_SupportDifferentStateIcon;
                }
            }
        }

        /// <summary>
        /// Unchecks only when focus has moved to a sibling tree button; focus moving anywhere else
        /// leaves this button checked.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);            
            bool hasCheckedFocus = true;

            if (this.Parent != null)
            {
                foreach (Control ctrl in this.Parent.Controls)
                {
                    if (ctrl != this && ctrl is ctrlTreeButton && ctrl.Focused)
                    {
                        hasCheckedFocus = false;
                        break;
                    }
                }
            }
 
            if (!hasCheckedFocus)
            {
                this.Checked = false;
            }
            
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Checked = true;
        }

        /// <summary>
        /// The caption starts to the right of the LED, or of the icon when icons are supported:
        /// with the designer positions, icon left 35, LED top 11 and icon width 19 give 35+11+19 =
        /// 65.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int width = 33;

            if (this.picDifferentState != null && m_SupportDifferentStateIcon)
            {
                width = this.picDifferentState.Left + this.ctrlLED.Top + this.picDifferentState.Width;
            }

            base.OnPaint(e);

            Graphics g = e.Graphics;
            StringFormat sf = new StringFormat();
            // Caption area with a 3-pixel top margin, a 6-pixel right margin and 6 pixels less
            // height.
            Rectangle r = new Rectangle(width, 3, this.ClientRectangle.Width - width - 6, this.ClientRectangle.Height - 6);

            Font font = new Font(this.Font, this.Font.Style);

            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;

            // Shrinks the font by 0.25 pt, at most five times and only while it stays above 5,
            // until two lines fit the caption area: with the designer height of 37 the area is 31
            // pixels high, so one line may be at most 15.5.
            int iRetry = 0;

            do
            {
                SizeF size = g.MeasureString(this.Text, font);

                if (size.Height * 2 <= r.Height)
                {
                    break;
                }

                float fSizeInPoints = font.SizeInPoints;

                font.Dispose();
                font = new Font(font.FontFamily, fSizeInPoints - 0.25f, font.Style);

                iRetry++;

            } while (font.Size > 5f && iRetry < 5);

            g.DrawString(this.Text, font, Brushes.Black, r, sf);
            font.Dispose();

            // The border is inset 6 pixels from the left and right edges and 3 from the top and
            // bottom.
            r = new Rectangle(this.ClientRectangle.Left + 6, this.ClientRectangle.Top + 3, this.ClientRectangle.Width - 12, this.ClientRectangle.Height - 6);

            Color c = this.m_Color;

            ControlPaint.DrawBorder(g, r, c, 1, ButtonBorderStyle.Solid, c, 1, ButtonBorderStyle.Solid, c, 1, ButtonBorderStyle.Solid, c, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Handles clicks both on the LED and on the button itself.
        /// </summary>
        private void ctrlLED_Click(object sender, EventArgs e)
        {
            this.Checked = true;
        }

        #region IBaseVariableManager Members

        void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
        {
        }

        /// <summary>
        /// Only the first call takes effect, so later calls with other managers are ignored. An
        /// observer is registered only if VariableName is already set; it watches the state-visual
        /// label in scope "GLOBAL" with the configured access type.
        /// </summary>
        void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
        {
            if(this.m_ComponentManager == null)
            {
                m_ComponentManager = componentmanager;
                m_DisplayManager = displaymanager;

                if (m_SDKVariable != "")
                {
                    m_SDKVariableId = SDKComponentObserverDesc.GetNextId();
                    componentmanager.AddComponent(m_SDKVariableId.ToString(),
                        new CWLabelModuleObserver(m_SDKAccessType, "GLOBAL", this.m_SDKVariable, this, m_SDKVariableId, new enumLabelModuleObserverType[] { enumLabelModuleObserverType.enumStateVisual}));
                }
            }
        }

        void IBaseVariableManager.Lock()
        {
        }

        void IBaseVariableManager.Unlock()
        {
        }

        #endregion

        #region IBaseVariable Members

        /// <summary>
        /// The IBaseVariable members below return fixed values and ignore their setters.
        /// </summary>
        [DefaultValue(true)]
        bool IBaseVariable.UseHandling
        {
            get
            {
                return true;
            }
            set
            {
                return;
            }
        }

        [DefaultValue(enumHandling.enumDisplay)]
        enumHandling IBaseVariable.Handling
        {
            get
            {
                return enumHandling.enumDisplay;
            }
            set
            {
            }
        }

        event DelegateOnChanged IBaseVariable.OnChanged
        {
            add { return; }
            remove { return; }
        }

        public bool ValidateVariable()
        {
            return false;
        }

        [DefaultValue("")]
        public string VariableName
        {
            get
            {
                return m_SDKVariable;
            }
            // A non-empty name is shown as #name# until the first observer update replaces it,
            // while an empty name leaves the current caption unchanged.
            set
            {
                m_SDKVariable = value;

                if(value != "")
                {
                    this.Text = "#" + value + "#";
                }

            }
        }

        [DefaultValue(enumSDKAccessType.enumSDKOffline)]
        public enumSDKAccessType AccessType
        {
            get
            {
                return m_SDKAccessType;
            }
            set
            {
                m_SDKAccessType = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowToBeWrittenState
        {
            get { return false; }
            set { ;}
        }

        [DefaultValue(enumSDKLabelUsage.enumDefault)]
        public enumSDKLabelUsage LabelUsage
        {
            get { return enumSDKLabelUsage.enumDefault; }
            set { ; }
        }

        [DefaultValue(enumWriteValueMode.enumNotSet)]
        public enumWriteValueMode WriteValueMode
        {
            get { return enumWriteValueMode.enumNotSet; }
            set { }
        }

        public bool WriteValue()
        {
            return true;
        }

        [DefaultValue(false)]
        public bool UseValidity
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool DiscardUnsavedChanges()
        {
            return false;
        }

        public bool GetValue(ref object value)
        {
            return false;
        }

        public bool SetValue(object value)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Replaces the caption with the string form of the update and repaints. ToString is called
        /// on the value, so a null value throws.
        /// </summary>
        void IXPLabelModuleObserverCallback.OnUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
        {
            this.Text = newValue.ToString();
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OnPaint uses the icon and LED positions set here to work out where the caption starts.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlTreeButton));
            this.picDifferentState = new PictureBox();
            this.ctrlLED = new ctrlLED();
            ((ISupportInitialize)(this.picDifferentState)).BeginInit();
            this.SuspendLayout();
            // 
            // picDifferentState
            // 
            this.picDifferentState.Image = (Image)resources.GetObject("picDifferentState.Image");
            this.picDifferentState.Location = new Point(35, 10);
            this.picDifferentState.Margin = new Padding(3, 4, 3, 4);
            this.picDifferentState.Name = "picDifferentState";
            this.picDifferentState.Size = new Size(19, 20);
            this.picDifferentState.TabIndex = 7;
            this.picDifferentState.TabStop = false;
            this.picDifferentState.Visible = false;
            // 
            // ctrlLED
            // 
            this.ctrlLED.BackColor = Color.Transparent;
            this.ctrlLED.GradientFill = false;
            this.ctrlLED.GrayTransparent = true;
            this.ctrlLED.Location = new Point(16, 11);
            this.ctrlLED.Margin = new Padding(3, 4, 3, 4);
            this.ctrlLED.Name = "ctrlLED";
            this.ctrlLED.Rectangular = true;
            this.ctrlLED.Size = new Size(14, 15);
            this.ctrlLED.TabIndex = 0;
            this.ctrlLED.Value = 0;
            // 
            // ctrlTreeButton
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.picDifferentState);
            this.Controls.Add(this.ctrlLED);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ctrlTreeButton";
            this.Size = new Size(210, 37);
            ((ISupportInitialize)(this.picDifferentState)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
