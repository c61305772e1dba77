/*
 * Builds one row that displays and edits a single SDK variable. The row holds a status indicator
 * (ctrlDeviceValueState) on the left, a caption label, one exchangeable value control (text box,
 * multiline text box, combo box, label or button) and an optional units label on the right.
 * Property setters cache their value in an m_ field and forward it only to children that exist, so
 * the VariableControlType setter can build a fresh value control entirely from the cached
 * settings. The layout setters, OnResize and ScaleControl all end in UpdateControlSize, which
 * places every child from the orientation, visibility flags and scale factor. After OnInitialised,
 * an SDK observer on the variable's validity attribute shows or hides the whole row, marshalled
 * onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SDKTYPELIBLib;
using CWGenericSDKModule;
using SELBERO.BaseUI.Interfaces;
using SELBERO.BaseUI.GenericFormsControls;
using SELBERO.PF.BaseUi.UI.Controls;
using SELBERO.PF.BaseUi.General;

namespace SELBERO.BaseUI.GenericControl
{
    /// <summary>
    /// Universelles Steuerelement für eine Variable mit Text, TextBox und aktuellem Wert
    /// </summary>
    [ComVisible(false)]
    public class ctrlVariableControl : BaseControl, IBaseVariable, IXPObserverCallback, IBaseHelp
    {
        #region CDEF related constant declarations
            
            /// <summary>
            /// Default caption width in unscaled pixels. It seeds m_LabelWidth and LabelWidth's
            /// DefaultValue, and horizontal layout multiplies it by m_SizeFactor.Width.
            /// </summary>
            private const int CDEF_LABELWIDTH = 180; 
            /// <summary>
            /// Default units width in unscaled pixels. It is also the designer width of lblUnits,
            /// and UpdateControlSize scales it by m_SizeFactor.Width.
            /// </summary>
            private const int CDEF_UNITSWIDTH = 42; 
            
        #endregion CDEF related constant declarations
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Caption label. Its text follows the Text property, and UpdateControlSize sets its
        /// position and width on every layout pass.
        /// </summary>
        private BaseLabel lblVarLabel;
        private BaseLabel lblUnits;
        /// <summary>
        /// Status indicator at the row's left edge. Its Left and Width decide where the caption
        /// starts when the status is not NotVisible.
        /// </summary>
        private ctrlDeviceValueState ctrlDeviceValueState;
        /// <summary>
        /// At most one of these four value controls is non-null at a time, matching
        /// m_VariableControlType. The VariableControlType setter disposes the old one and nulls it
        /// before it creates the new one, and with None all four stay null.
        /// </summary>
        private BaseLabel m_Label;
        private BaseTextBox m_TextBox;
        private BaseComboBoxEnhanced m_ComboBox;
        private BaseButton m_Button;
        /// <summary>
        /// Cookie returned by SDKComponentObserverDesc.GetNextId when the observer is registered in
        /// OnInitialised. It stays 0 if no variable name was set by then.
        /// </summary>
        private int m_SDKVariableId = 0;
        /// <summary>
        /// Object address of the watched variable. An empty string means OnInitialised registers no
        /// observer.
        /// </summary>
        private string m_SDKVariable = "";
        /// <summary>
        /// Access type handed to value controls as they are created and whenever AccessType
        /// changes.
        /// </summary>
        private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKRead; 
        /// <summary>
        /// Access type given to the CWSingleObserver in OnInitialised. The AccessType setter keeps
        /// it equal to m_SDKAccessType.
        /// </summary>
        private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKRead;
        private string m_Text;
        /// <summary>
        /// When true, each validity update from the observer sets this control's Visible. When
        /// false, validity updates are ignored.
        /// </summary>
        private bool m_UseValidity = true;
        /// <summary>
        /// 32767 equals the WinForms TextBox default MaxLength, so an unchanged control keeps the
        /// text box at that limit.
        /// </summary>
        private int m_MaxLength = 32767;
        private string m_ValidationVariableName = "";
        private string m_WriteVariableName = "";
        /// <summary>
        /// Current kind of value control. None means the caption stretches across the free width.
        /// </summary>
        private enumVariableControlType m_VariableControlType = enumVariableControlType.None;
        private enumSDKShowEnumItems m_ShowEnumItems = enumSDKShowEnumItems.enumSDKShowEnumDescription;
        private System.Windows.Forms.ComboBoxStyle m_DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
        private string m_ComboBoxItemVariable = "";
        private EnumBaseLabelType m_SDKLabelType = EnumBaseLabelType.enumSDKTextfieldLabel;
        private System.Drawing.ContentAlignment m_LabelTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        private System.Drawing.Color m_LabelBackColor = SystemColors.Control;
        private EnumEllipsisMode m_LabelEllipsisMode = EnumEllipsisMode.NoEllipsis;
        private bool m_LabelVisible = true;
        /// <summary>
        /// Unscaled caption width. In horizontal layout it is multiplied by m_SizeFactor.Width; in
        /// vertical layout the caption takes the value control's width instead.
        /// </summary>
        private int m_LabelWidth = CDEF_LABELWIDTH;
        private int m_UnitsWidth = CDEF_UNITSWIDTH;
        /// <summary>
        /// False matches the designer setting lblUnits.Visible = false, so no units width is
        /// reserved until UnitsVisible is set.
        /// </summary>
        private bool m_UnitsVisible; 
        private enumStatusVisibilty m_StatusVisible = enumStatusVisibilty.Visible;
        /// <summary>
        /// In vertical layout this is both the caption height and the value control height, and the
        /// value control's top equals the caption height.
        /// </summary>
        private int m_VerticalLabelHeight = 24;
        private enumControlOrientation m_ControlOrientation = enumControlOrientation.Horizontal;
        private string m_HelpContextId = null;
        private string m_HelpAnchor = null;
        private enumWriteValueMode m_WriteValueMode = enumWriteValueMode.Default;

        /// <summary>
        /// Last factor passed to ScaleControl or SetScaleFacor, starting at 1 by 1. Only its Width
        /// part is used, for the caption and units widths.
        /// </summary>
        private SizeF m_SizeFactor = new SizeF(1f, 1f);
        #region New ShowToBeWrittenState
        /// <summary>
        /// Cached and forwarded to every value control as it is created and whenever
        /// ShowToBeWrittenState changes.
        /// </summary>
        private bool m_ShowToBeWrittenState = true;
        #endregion New ShowToBeWrittenState

        #region Construction and Destruction

            /// <summary>
            /// After the designer setup, the caption is retyped as an SDK label and moved just
            /// right of the status indicator (designer width 28). Its width is reset from 154 to
            /// m_LabelWidth (180), and its text is replaced with the control's Name, which
            /// InitializeComponent has just set to "ctrlVariableControl".
            /// </summary>
            public ctrlVariableControl()
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                lblVarLabel.LabelType = EnumBaseLabelType.enumSDKLabel;
                lblVarLabel.Left = ctrlDeviceValueState.Width;
                lblVarLabel.Width = m_LabelWidth;
                lblVarLabel.Text = this.Name;
            }

        /// <summary> 
        /// Bereinigung der verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            // Base Control.Dispose also disposes the controls in the Controls collection, which
            // includes the current value control and the three designer children.
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVarLabel = new BaseLabel();
            this.lblUnits = new BaseLabel();
            this.ctrlDeviceValueState = new ctrlDeviceValueState();
            this.SuspendLayout();
            // 
            // lblVarLabel
            // 
            this.lblVarLabel.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVarLabel.Location = new System.Drawing.Point(24, 0);
            this.lblVarLabel.Name = "lblVarLabel";
            this.lblVarLabel.Size = new System.Drawing.Size(154, 24);
            this.lblVarLabel.TabIndex = 0;
            this.lblVarLabel.Text = "TEST";
            this.lblVarLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVarLabel.UseMnemonic = false;
            this.lblVarLabel.UseValidity = false;
            this.lblVarLabel.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.None;
            // 
            // lblUnits
            // 
            this.lblUnits.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUnits.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblUnits.LabelType = EnumBaseLabelType.enumSDKLabelUnit;
            this.lblUnits.Location = new System.Drawing.Point(358, 0);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(CDEF_UNITSWIDTH, 26);
            this.lblUnits.TabIndex = 4;
            this.lblUnits.Text = "Units";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUnits.UseMnemonic = false;
            this.lblUnits.UseValidity = false;
            this.lblUnits.Visible = false;
            this.lblUnits.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.None;
            // 
            // ctrlDeviceValueState
            // 
            this.ctrlDeviceValueState.AutoWrite = true;
            this.ctrlDeviceValueState.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.DisplayDefaultLabel;
            this.ctrlDeviceValueState.Location = new System.Drawing.Point(0, 0);
            this.ctrlDeviceValueState.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.ctrlDeviceValueState.Name = "ctrlDeviceValueState";
            this.ctrlDeviceValueState.ShowBorder = false;
            this.ctrlDeviceValueState.ShowStatus = false;
            this.ctrlDeviceValueState.Size = new System.Drawing.Size(28, 24);
            this.ctrlDeviceValueState.TabIndex = 0;
            this.ctrlDeviceValueState.TabStop = false;
            this.ctrlDeviceValueState.UseValidity = false;
            // 
            // ctrlVariableControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.ctrlDeviceValueState);
            this.Controls.Add(this.lblVarLabel);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Name = "ctrlVariableControl";
            this.Size = new System.Drawing.Size(400, 26);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #endregion Construction and Destruction

        #region Basiclogik
            /// <summary>
            /// Steuerschalter, der bestimmt ob die Grundschrift des Texts der Labelkomponente Unterstrichen ist
            /// </summary>
            [DefaultValue(false)]
            public bool LabelUnderline
            {
                // Rebuilds the style from Regular plus Bold when the current font is bold, so any
                // italic or strikeout style of the caption font is dropped. For example, a bold
                // font set to true becomes Bold|Underline. A new Font is only created when the
                // value actually changes.
                set
                {
                    if (lblVarLabel.Font.Underline != value)
                    {
                        FontStyle tmpFontStyle = FontStyle.Regular;

                        if(lblVarLabel.Font.Bold) tmpFontStyle |= FontStyle.Bold;
                        if(value == true) tmpFontStyle |= FontStyle.Underline;

                        lblVarLabel.Font = new System.Drawing.Font(lblVarLabel.Font, tmpFontStyle);
                    }
                }

                get
                {
                    return lblVarLabel.Font.Underline;
                }
            }
            /// <summary>
            /// Steuerschalter ob die Grundschrift des Texts der Labelkomponente Fettausgezeichnet ist
            /// </summary>
            [DefaultValue(false)]
            public bool LabelBold
            {
                // Mirrors LabelUnderline: it keeps Underline, adds or removes Bold, and drops any
                // other style bits when it creates the new caption font.
                set
                {
                    if (lblVarLabel.Font.Bold != value)
                    {
                        FontStyle tmpFontStyle = FontStyle.Regular;

                        if(lblVarLabel.Font.Underline) tmpFontStyle |= FontStyle.Underline;
                        if(value == true) tmpFontStyle |= FontStyle.Bold;

                        lblVarLabel.Font = new System.Drawing.Font(lblVarLabel.Font, tmpFontStyle);
                    }
                }
                get
                {
                    return lblVarLabel.Font.Bold;
                }
            }
            /// <summary>
            /// Steuerschalter ob die Labelkomponente (+Statustexte) sichtbar sein soll
            /// </summary>
            [DefaultValue(true)]
            public bool LabelVisible
            {
                // Only triggers a relayout. UpdateControlSize applies the flag to
                // lblVarLabel.Visible and moves the value control's left edge to the status
                // indicator when the caption is hidden.
                set 
                {
                    if (m_LabelVisible != value)
                    {
                        m_LabelVisible = value;
                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return m_LabelVisible;
                }
            }
            /// <summary>
            /// Breite der Labelkomponente (+Statustexte) in Pixel
            /// </summary>
            [DefaultValue(CDEF_LABELWIDTH)]
            public int LabelWidth
            {
                // Stored unscaled. UpdateControlSize uses it only in horizontal orientation, as
                // m_SizeFactor.Width * LabelWidth.
                set 
                {
                    if (value != m_LabelWidth)
                    {
                        m_LabelWidth = value;
                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return m_LabelWidth;
                }
            }
            /// <summary>
            /// Breite der Einheiten Labelkomponente in Pixel
            /// </summary>
            [DefaultValue(CDEF_UNITSWIDTH)]
            public int UnitsWidth
            {
                // Stored unscaled. UpdateControlSize multiplies it by m_SizeFactor.Width, and in
                // horizontal layout subtracts it from the value control's width when units are
                // visible.
                set 
                {
                    if (m_UnitsWidth != value)
                    {
                        m_UnitsWidth = value;
                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return m_UnitsWidth;
                }
            }
            /// <summary>
            /// Gibt/setzt den angezeigten fixen Text der Einheiten Labelkomponente
            /// </summary>
            [DefaultValue("")]
            public string UnitsValue
            {
                // Writes straight to the units label and causes no relayout, since the units width
                // is fixed by UnitsWidth.
                set
                {
                    lblUnits.Text = value;
                }
                get
                {
                    return lblUnits.Text;
                }
            }
            /// <summary>
            /// gibt/setzt die Sichtbarkeit der Einheiten Labelkomponente
            /// </summary>
            [DefaultValue(false)]
            public bool UnitsVisible
            {
                // Toggles lblUnits and relayouts, so the value control loses or regains the units
                // width in horizontal layout.
                set
                {
                    if (m_UnitsVisible != value)
                    {
                        m_UnitsVisible = value;
                        lblUnits.Visible = value;
                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return this.m_UnitsVisible;
                }
            }
            /// <summary>
            /// gibt/setzt die Anordnung von Und Labelkomponente und variablem Steuerelement
            /// </summary>
            [DefaultValue(enumControlOrientation.Horizontal)]
            public enumControlOrientation ControlOrientation
            {
                // Horizontal puts status, caption, value and units side by side. Any other
                // orientation takes the vertical path in UpdateControlSize: caption on top and
                // value control below it.
                set
                {
                    if (m_ControlOrientation != value)
                    {
                        m_ControlOrientation = value;
                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return this.m_ControlOrientation;
                }
            }
            /// <summary>
            /// AutoSize pointless in this case, always false
            /// </summary>
            [DefaultValue(false)]
            public override bool AutoSize
            {
                // The getter is fixed to false and the setter discards input, so neither the
                // designer nor code can switch AutoSize on. The row is sized only through its
                // Width and Height.
                set 
                {
                }
                get 
                {
                    return false;
                }
            }
            /// <summary>
            /// gets or sets the control text
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            [Browsable(true)]
            [DefaultValue("")]			
            public override string Text
            {
                // Writes to base.Text, the caption and m_Text together. The getter reads base.Text
                // only, so text assigned directly to lblVarLabel elsewhere is not reflected here.
                set
                {
                    base.Text = value;
                    lblVarLabel.Text = value;
                    m_Text = value;
                }
                get
                {
                    return base.Text;
                }
            }
            /// <summary>
            /// Gibt/setzt die maximale Textlänge der Textbox
            /// </summary>
            [DefaultValue(32767)]
            public int MaxLength
            {
                // Forwarded only if a text box exists. A text box created later takes m_MaxLength
                // when VariableControlType builds it.
                set 
                {
                    if (m_MaxLength != value)
                    {
                        m_MaxLength = value;
                        if (m_TextBox != null) 
                        {
                            m_TextBox.MaxLength = m_MaxLength;
                        }
                    }
                }
                get 
                {
                    return m_MaxLength;
                }
            }
            /// <summary>
            /// Steuerung mit welchem Wert ein Enumerationszustand angezeigt wird
            /// </summary>
            [DefaultValue(enumSDKShowEnumItems.enumSDKShowEnumDescription)]
            public enumSDKShowEnumItems ShowEnumItems
            {
                // Forwarded only to an existing combo box. A combo box created later reads
                // m_ShowEnumItems at creation.
                set
                {
                    if (m_ShowEnumItems != value)
                    {
                        m_ShowEnumItems = value;
                        if (m_ComboBox != null)
                        {
                            m_ComboBox.ShowEnumItems = m_ShowEnumItems;
                        }
                    }
                }
                get
                {
                    return m_ShowEnumItems;
                }
            }
            /// <summary>
            /// Stil des Kombinationsfelds (nur bei ComboBox)
            /// </summary>
            [DefaultValue(ComboBoxStyle.DropDown)]
            public ComboBoxStyle DropDownStyle
            {
                // Same cache-then-forward pattern, applied to the combo box only.
                set
                {
                    if (m_DropDownStyle != value)
                    {
                        m_DropDownStyle = value;
                        if (m_ComboBox != null)
                        {
                            m_ComboBox.DropDownStyle = m_DropDownStyle;
                        }
                    }
                }
                get
                {
                    return m_DropDownStyle;
                }
            }
            /// <summary>
            /// gibt oder setzt die Variable, die alle möglichen Eintrage für die Liste repräsentiert (nur ComboBox).
            /// für enumerators wird normalerweise die Variable nicht gesetzt und die Einträge automatisch generiert
            /// </summary>
            [DefaultValue("")]
            public string ComboBoxItemVariable
            {
                // Same cache-then-forward pattern. Each new combo box receives the cached item
                // variable as ItemVariable.
                set
                {
                    if (m_ComboBoxItemVariable != value)
                    {
                        m_ComboBoxItemVariable = value;
                        if (m_ComboBox != null)
                        {
                            m_ComboBox.ItemVariable = m_ComboBoxItemVariable;
                        }
                    }
                }
                get
                {
                    return m_ComboBoxItemVariable;
                }
            }
            /// <summary>
            /// Textausrichtung im Feld (nicht im Label)
            /// </summary>
            [DefaultValue(System.Drawing.ContentAlignment.MiddleLeft)]
            public System.Drawing.ContentAlignment LabelTextAlign
            {
                // The setter forwards only to the value label m_Label. A button receives the
                // cached alignment when VariableControlType creates it. The caption keeps the
                // alignment chosen by UpdateControlSize.
                set
                {
                    if (m_LabelTextAlign != value)
                    {
                        m_LabelTextAlign = value;
                        if (m_Label != null)
                        {
                            m_Label.TextAlign = m_LabelTextAlign;
                        }
                    }
                }
                get
                {
                    return m_LabelTextAlign;
                }
            }
            /// <summary>
            /// gets or sets the backgound color of the control
            /// </summary>
            [DefaultValueAttribute(typeof(Color),"Control")]
            public Color LabelBackColor
            {
                // Applies to the value label m_Label, not to the caption. It is forwarded only
                // when such a label exists.
                set
                {
                    if (m_LabelBackColor != value)
                    {
                        m_LabelBackColor = value;
                        if (m_Label != null)
                        {
                            m_Label.BackColor = m_LabelBackColor;
                        }
                    }
                }
                get
                {
                    return m_LabelBackColor;
                }
            }
            /// <summary>
            /// gets or sets if and which type of ellipsis is used
            /// </summary>
            [DefaultValue(EnumEllipsisMode.NoEllipsis)]
            public EnumEllipsisMode LabelEllipsisMode
            {
                // Forwarded only to the value label m_Label, and passed to new labels at creation.
                set
                {
                    if (m_LabelEllipsisMode != value)
                    {
                        m_LabelEllipsisMode = value;
                        if (m_Label != null)
                        {
                            m_Label.EllipsisMode = m_LabelEllipsisMode;
                        }
                    }
                }
                get
                {
                    return m_LabelEllipsisMode;
                }
            }
            /// <summary>
            /// gets or sets the Name of the Validation Variable
            /// </summary>
            [DefaultValue("")]
            public string ValidationVariableName
            {
                // Used only by the text box, either forwarded now or applied when a text box is
                // created.
                set
                {
                    if (m_ValidationVariableName != value)
                    {
                        m_ValidationVariableName = value;
                        if (m_TextBox != null)
                        {
                            m_TextBox.ValidationVariableName = m_ValidationVariableName;
                        }
                    }
                }
                get
                {
                    return m_ValidationVariableName;
                }
            }
            /// <summary>
            /// gets or sets the Name of the Write Variable
            /// </summary>
            [DefaultValue("")]
            public string WriteVariableName
            {
                // Forwarded straight to the status indicator, which exists from construction on,
                // so no null check is needed.
                set
                {
                    if (m_WriteVariableName != value)
                    {
                        m_WriteVariableName = value;
                        ctrlDeviceValueState.WriteVariableName = m_WriteVariableName;
                    }
                }
                get
                {
                    return m_WriteVariableName;
                }
            }
            /// <summary>
            /// Sichtbarkeit des Statusbits 
            /// </summary>
            [DefaultValue(enumStatusVisibilty.Visible)]
            public enumStatusVisibilty StatusVisible
            {
                // The indicator is shown only for Visible. UpdateControlSize frees its width only
                // for NotVisible, so other enum values hide the indicator but still reserve its
                // space.
                set
                {
                    if (m_StatusVisible != value)
                    {
                        m_StatusVisible = value;
                        ctrlDeviceValueState.Visible = (value == enumStatusVisibilty.Visible);
                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return m_StatusVisible;
                }
            }
            /// <summary>
            /// gets or sets the how the control tries to get its caption variable
            /// </summary>
            [DefaultValue(EnumBaseLabelType.enumSDKTextfieldLabel)]			
            public EnumBaseLabelType LabelType
            {
                // Stored only. It is read when VariableControlType creates a Label value control,
                // so it must be set before that type is chosen to take effect.
                set
                {
                    m_SDKLabelType = value;
                }
                get
                {
                    return m_SDKLabelType;
                }
            }

            /// <summary>
            /// gets or sets the variable control type 
            /// </summary>
            [DefaultValue(enumVariableControlType.None)]			
            public enumVariableControlType VariableControlType
            {
                // Setting the same type does nothing. Otherwise the old control is removed and
                // disposed, the new one is built from the cached m_ settings (so values set
                // earlier are not lost), it receives the help ids, it is added to Controls, and
                // the row is laid out again.
                set
                {
                    if (m_VariableControlType != value)
                    {
                        //remove old control
                        switch(m_VariableControlType)
                        {
                            case enumVariableControlType.TextBox:
                            case enumVariableControlType.MultilineTextBox:
                                // Removing before Dispose and then nulling keeps the one-control
                                // invariant. The null checks in the setters, GetValue, SetValue
                                // and UpdateControlSize then see no stale control.
                                this.Controls.Remove(m_TextBox);
                                m_TextBox.Dispose();
                                m_TextBox = null;
                                break;
                            case enumVariableControlType.ComboBox:            
                                this.Controls.Remove(m_ComboBox);
                                m_ComboBox.Dispose();
                                m_ComboBox = null;
                                break;
                            case enumVariableControlType.Label:
                                this.Controls.Remove(m_Label);
                                m_Label.Dispose();
                                m_Label = null;
                                break;
                            case enumVariableControlType.Button:
                                this.Controls.Remove(m_Button);
                                m_Button.Dispose();
                                m_Button = null;
                                break;
                        }

                        // Assigned only after the removal switch, because that switch relies on
                        // the old type to find which control to dispose.
                        m_VariableControlType = value;

                        Control tmpControl = null;
                        //create new control
                        switch(m_VariableControlType)
                        {
                            case enumVariableControlType.TextBox:
                            case enumVariableControlType.MultilineTextBox:
                                m_TextBox = new BaseTextBox();
                                m_TextBox.BackColor = UiConsts.CCOLOR_READONLY;
                                m_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                                m_TextBox.Name = "txtVar";
                                m_TextBox.ReadOnly = true;
                                m_TextBox.ReadOnlyBackColor = UiConsts.CCOLOR_READONLY;
                                m_TextBox.TabIndex = 0;
                                m_TextBox.TabStop = true;
                                m_TextBox.VariableName = m_SDKVariable;
                                m_TextBox.AccessType = m_SDKAccessType;
                                m_TextBox.MaxLength = m_MaxLength;
                                m_TextBox.ValidationVariableName = m_ValidationVariableName;
                                m_TextBox.Enter += new EventHandler(Control_Enter);
                                m_TextBox.WriteValueMode = m_WriteValueMode;
                                m_TextBox.ShowToBeWrittenState = m_ShowToBeWrittenState;
                                                              
                                // MultilineTextBox shares the TextBox setup and adds only
                                // Multiline. UpdateControlSize then gives it almost the full row
                                // height instead of centring it.
                                if (m_VariableControlType == enumVariableControlType.MultilineTextBox)
                                {
                                    m_TextBox.Multiline = true;
                                }
                                // Each value type also sets the status indicator's LabelType. The
                                // combo box uses enumLabelFromCapabilityVariable; text box, label
                                // and button use enumSDKTextfieldLabel.
                                ctrlDeviceValueState.LabelType = EnumBaseLabelType.enumSDKTextfieldLabel;
                                tmpControl = m_TextBox;
                                break;
                            case enumVariableControlType.ComboBox:    
                                m_ComboBox = new BaseComboBoxEnhanced();
                                m_ComboBox.BackColor = System.Drawing.Color.FromArgb(230, 234, 236);
                                m_ComboBox.Name = "cmbVar";
                                m_ComboBox.TabIndex = 0;
                                m_ComboBox.TabStop = true;
                                m_ComboBox.VariableName = m_SDKVariable;
                                m_ComboBox.ShowEnumItems = m_ShowEnumItems;
                                m_ComboBox.DropDownStyle = m_DropDownStyle;
                                m_ComboBox.ItemVariable = m_ComboBoxItemVariable;
                                m_ComboBox.AccessType = m_SDKAccessType;
                                m_ComboBox.Sorted = false;
                                m_ComboBox.DisableMouseWheel = true;
                                // Only the text box and the combo box forward Enter to this
                                // control. The label and the button are not wired.
                                m_ComboBox.Enter +=new EventHandler(Control_Enter);
                                m_ComboBox.WriteValueMode = m_WriteValueMode;
                                m_ComboBox.ShowToBeWrittenState = m_ShowToBeWrittenState;
                                ctrlDeviceValueState.LabelType = EnumBaseLabelType.enumLabelFromCapabilityVariable;
                                tmpControl = m_ComboBox;
                                break;
                            case enumVariableControlType.Label:
                                m_Label = new BaseLabel();
                                m_Label.BackColor = System.Drawing.Color.FromArgb(230, 234, 236);
                                m_Label.Name = "lblVar";
                                m_Label.VariableName = m_SDKVariable;
                                m_Label.LabelType = m_SDKLabelType;
                                m_Label.AccessType = m_SDKAccessType;
                                m_Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                                m_Label.TextAlign = m_LabelTextAlign;
                                // Replaces the fixed colour assigned a few lines above, so the
                                // value label always starts with LabelBackColor.
                                m_Label.BackColor = m_LabelBackColor;
                                m_Label.EllipsisMode = m_LabelEllipsisMode;
                                m_Label.ShowToBeWrittenState = m_ShowToBeWrittenState;
                                ctrlDeviceValueState.LabelType = EnumBaseLabelType.enumSDKTextfieldLabel;
                                tmpControl = m_Label;
                                break;
                            case enumVariableControlType.Button:
                                m_Button = new BaseButton();
                                m_Button.BackColor = System.Drawing.Color.FromArgb(230, 234, 236);
                                m_Button.Name = "btVar";
                                m_Button.VariableName = m_SDKVariable;
                                m_Button.AccessType = m_SDKAccessType;
                                m_Button.TextAlign = m_LabelTextAlign;
                                m_Button.ShowToBeWrittenState = m_ShowToBeWrittenState;
                                ctrlDeviceValueState.LabelType = EnumBaseLabelType.enumSDKTextfieldLabel;
                                tmpControl = m_Button;
                                break;
                        }

                        // With None, tmpControl stays null, so nothing is added and only the
                        // layout runs. A new control implementing IBaseHelp receives the cached
                        // help ids before it is shown.
                        if (tmpControl != null)
                        {
                            IBaseHelp helpControl = tmpControl as IBaseHelp;
                            if (helpControl != null)
                            {
                                helpControl.HelpContextId = m_HelpContextId;
                                helpControl.HelpAnchor = m_HelpAnchor;
                            }
                            this.Controls.Add(tmpControl);
                        }

                        this.UpdateControlSize();
                    }
                }
                get
                {
                    return m_VariableControlType;
                }
            }

            /// <summary>
            /// Raises this control's own Enter when the inner text box or combo box gets focus, so
            /// handlers attached to the row react to it.
            /// </summary>
            private void Control_Enter(object sender, EventArgs e)
            {
                this.OnEnter(e);
            } 

            /// <summary>
            /// Lays out the children from the current state. Example in horizontal layout: Width
            /// 400, factor 1, status shown at Left 0 with width 28, caption shown, LabelWidth 180,
            /// units shown with width 42. The units go to x 358, the caption to x 28 with width
            /// 180, and the value control to x 208 with width 400 - 208 - 42 = 150. Vertical layout
            /// stacks the caption above the value control instead.
            /// </summary>
            private void UpdateControlSize()
            {
                // Starts as the full width. The units subtraction below is only reused in the None
                // case and in the vertical path, because the horizontal path recomputes the width
                // from scratch.
                int tmpWidth = this.Width;

                //Units
                if (m_UnitsVisible)
                {
                    // The units width is scaled in both orientations, but only horizontal layout
                    // docks the units label to the right edge at full row height.
                    lblUnits.Width = (int)(m_SizeFactor.Width * m_UnitsWidth);
                    if (m_ControlOrientation == enumControlOrientation.Horizontal)
                    {
                        lblUnits.Location = new Point(this.Width - lblUnits.Width, 0);
                        tmpWidth = tmpWidth - lblUnits.Width;
                        lblUnits.Height = this.Height;
                    }
                    else
                    {
                        // In vertical layout the units label sits at x 0 directly below the
                        // caption. Its width is still subtracted from the value control's width
                        // further down.
                        lblUnits.Location = new Point(0, lblVarLabel.Height);
                    }
                }
                //Label

                lblVarLabel.Visible = m_LabelVisible;
                // Horizontal captions span the row height so their text centres with the value.
                // Vertical captions use the fixed m_VerticalLabelHeight.
                if (m_ControlOrientation == enumControlOrientation.Horizontal)
                {
                    lblVarLabel.Height = this.Height;
                }
                else
                {
                    lblVarLabel.Height = m_VerticalLabelHeight;
                }

                

                // The caption starts where the status indicator starts when the status is
                // NotVisible, otherwise just right of it.
                if (m_StatusVisible == enumStatusVisibilty.NotVisible)
                {
                    lblVarLabel.Left = ctrlDeviceValueState.Left;
                }
                else
                {
                    lblVarLabel.Left = ctrlDeviceValueState.Left + ctrlDeviceValueState.Width;
                }
                // A multiline box starts at y 3, so its caption is top-aligned at the same offset.
                // Other types keep the caption vertically centred.
                if (m_VariableControlType == enumVariableControlType.MultilineTextBox)
                {
                    lblVarLabel.Top = 3;
                    lblVarLabel.TextAlign = ContentAlignment.TopLeft;
                }
                else
                {
                    lblVarLabel.Top = 0;
                    lblVarLabel.TextAlign = ContentAlignment.MiddleLeft;
                }
                //TextBox, ComboBox
                if (m_VariableControlType != enumVariableControlType.None)
                {
                    // Picks the single existing value control. The null-coalescing chain returns
                    // the first non-null field, and at most one field is set.
                    Control tmpTextControl = (Control)m_TextBox ?? (Control)m_ComboBox ?? (Control)m_Label ?? (Control)m_Button;
                    if (m_ControlOrientation == enumControlOrientation.Horizontal)
                    {
                        // The caption width is scaled only in horizontal layout. For example,
                        // LabelWidth 180 with factor 1.25 gives 225.
                        lblVarLabel.Width = (int)(m_SizeFactor.Width * m_LabelWidth);
                        //Textbox
                        int tmpLeft = 0;
                        // The value control starts after the caption when the caption is shown,
                        // else after the status indicator unless the status is NotVisible, else at
                        // x 0.
                        if (m_LabelVisible)
                        {
                            tmpLeft = lblVarLabel.Left + lblVarLabel.Width;
                        }
                        else if (m_StatusVisible != enumStatusVisibilty.NotVisible)
                        {
                            tmpLeft = ctrlDeviceValueState.Left + ctrlDeviceValueState.Width;
                        }
                        // Recomputed from the full width, so the earlier subtraction on tmpWidth
                        // does not apply twice.
                        tmpWidth = this.Width - tmpLeft;

                        if (m_UnitsVisible)
                        {
                            tmpWidth -= lblUnits.Width;
                        }

                        if (tmpTextControl != null)
                        {
                            if (m_VariableControlType == enumVariableControlType.MultilineTextBox)
                            {
                                // Fills the row height minus 3 pixels at top and bottom. For
                                // example, Height 26 gives top 3 and height 20.
                                tmpTextControl.Location = new Point(tmpLeft, 3);
                                tmpTextControl.Size = new Size(tmpWidth, this.Height - 6);
                            }
                            else
                            {
                                // Centres the control on its own current height using integer
                                // division. For example, Height 26 and a 21-pixel combo box give
                                // top 2.
                                tmpTextControl.Location = new Point(tmpLeft, (this.Height - tmpTextControl.Height) / 2);
                                // Any exception from resizing the inner control is swallowed, so
                                // the control keeps its previous size.
                                try
                                {
                                    tmpTextControl.Size = new Size(tmpWidth, tmpTextControl.Size.Height);
                                }
                                catch
                                {}
                            }
                        }
                    }
                    else
                    {
                        //Textbox
                        int tmpLeft = 0;
                        // In vertical layout the value control is indented only by the status
                        // indicator width. The caption's Left has already been set above.
                        if (m_StatusVisible != enumStatusVisibilty.NotVisible)
                        {
                            tmpLeft = ctrlDeviceValueState.Width;
                        }

                        tmpTextControl.Location = new Point(tmpLeft, lblVarLabel.Height);
                        tmpTextControl.Height = m_VerticalLabelHeight;
                        

                        if (m_UnitsVisible)
                        {
                            tmpWidth -= lblUnits.Width;
                        }
                        // Fills the remaining width to the right edge. For example, Width 400,
                        // status 28 and units 42 give 330.
                        tmpTextControl.Width = tmpWidth - tmpLeft;

                        // In vertical layout the caption takes the value control's width instead
                        // of LabelWidth.
                        lblVarLabel.Width = tmpTextControl.Width;
                    }

                    // Passes the final value width to the status indicator in both orientations.
                    ctrlDeviceValueState.ValueWidth = tmpTextControl.Width;
                }
                else
                {
                    // With no value control, the caption stretches from its Left to the available
                    // width. Any exception from this is swallowed, so the caption keeps its
                    // previous width.
                    try
                    {
                        lblVarLabel.Width =  tmpWidth - lblVarLabel.Left;
                    }
                    catch
                    {}
                }

            }

            /// <summary>
            /// Registers the observer once, and only when a variable name is set at this point. A
            /// VariableName set later is not watched. The new id is used both as the component key
            /// string and as the observer cookie, and only the validity attribute is requested,
            /// with m_UsedSDKAccessType.
            /// </summary>
            protected override void OnInitialised()
            {
                base.OnInitialised();
                if (m_SDKVariable != "")
                {
                    int tmpId = SDKComponentObserverDesc.GetNextId();
                    m_SDKVariableId = tmpId;
                    this.ComponentManager.AddComponent(tmpId.ToString(), new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, this, tmpId, new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKStdAttrValidity }));
                }
            }

        #endregion Basiclogik
        #region IXPObserverCallback Members

            /// <summary>
            /// Signature used with BeginInvoke to carry an observer update onto the UI thread.
            /// </summary>
            private delegate void DoOnUpdateDelegate(int iCookie, enumSDKStdAttributeObserver enObserver, object newValue);

            /// <summary>
            /// Reacts only to the validity attribute and only while UseValidity is true, converting
            /// the value with Convert.ToBoolean. A false validity hides the whole row. The cookie
            /// is not checked.
            /// </summary>
            private void DoOnUpdate(int iCookie, enumSDKStdAttributeObserver enObserver, object newValue)
            {
                if(enObserver == enumSDKStdAttributeObserver.enumSDKStdAttrValidity && m_UseValidity == true)
                {
                    this.Visible = Convert.ToBoolean(newValue);
                }
            }

            /// <summary>
            /// Observer callbacks may arrive on another thread. Updates are dropped once the
            /// control is disposed. Off-thread calls are queued with BeginInvoke, so the caller
            /// does not wait for the UI thread.
            /// </summary>
            void CWGenericSDKModule.IXPObserverCallback.OnUpdate(int iCookie, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
            {
                if(!IsDisposed)
                {
                    if(InvokeRequired)
                    {
                        BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[]{iCookie, enObserver, newValue });
                    }
                    else
                    {
                        DoOnUpdate(iCookie, enObserver, newValue);
                    }
                }
            }

        #endregion

        #region IBaseControl Members

        /// <summary>
        /// Fixed to true. The setter discards input, so the row always reports that it uses
        /// handling.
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
            }
        }

        /// <summary>
        /// Fixed to enumReadAndWrite regardless of what is assigned.
        /// </summary>
        [DefaultValue(enumHandling.enumReadAndWrite)]
        enumHandling IBaseVariable.Handling
        {
            get
            {
                return enumHandling.enumReadAndWrite;
            }
            set
            {
            }
        }

        /// <summary>
        /// The add and remove accessors discard handlers, so subscribers through IBaseVariable are
        /// never stored or called.
        /// </summary>
        event DelegateOnChanged IBaseVariable.OnChanged
        {
            add { }
            remove {}
        }

        /// <summary>
        /// Validate und sonstige Dinge, die vorher von BaseControl übernommen wurden
        /// </summary>
        public bool ValidateVariable()
        {
            // Returns false without consulting the value control.
            return false;
        }

        #endregion
    
        #region ISDKCompatibleControl Members

        /// <summary>
        /// gibt/setzt die Objektadresse der zu überwachenden und verarbeiteten Variable
        /// </summary>
        [DefaultValue("")]
        public string VariableName 
        { 
            // Applied without a change check to the caption, the status indicator, the units label
            // and the current value control. It is cached for value controls created later. The
            // observer registered in OnInitialised keeps the name it had at that time.
            set 
            {
                m_SDKVariable = value;
                lblVarLabel.VariableName = value;
                if (m_TextBox != null)
                {
                    m_TextBox.VariableName = value;
                }
                    if (m_ComboBox != null)
                    {
                        m_ComboBox.VariableName = value;
                    }
                    if (m_Label != null)
                    {
                        m_Label.VariableName = value;
                    }
                    if (m_Button != null)
                    {
                        m_Button.VariableName = value;
                    }
                    ctrlDeviceValueState.VariableName = value;
                    lblUnits.VariableName = value;
            } 
            get 
            {
                return m_SDKVariable;
            }
        }
        /// <summary>
        /// gibt den Zugriffstyp an
        /// 
        /// lesend, schreibend usw.
        /// </summary>
        [DefaultValue(enumSDKAccessType.enumSDKRead)]
        public SDKTYPELIBLib.enumSDKAccessType AccessType
        {
            get { return m_SDKAccessType;  }
            set 
            {
                // The status indicator is active only for enumSDKRead. Every other access type
                // deactivates it.
                ctrlDeviceValueState.Active = (value == enumSDKAccessType.enumSDKRead);
                m_SDKAccessType = value;
                // Both access type fields stay equal. The observer already registered in
                // OnInitialised keeps the access type it was created with.
                m_UsedSDKAccessType = value;

                if (m_TextBox != null)
                {
                    m_TextBox.AccessType = value;
                }
                if (m_ComboBox != null)
                {
                    m_ComboBox.AccessType = value;
                }
                if (m_Label != null)
                {
                    m_Label.AccessType = value;
                }
                if (m_Button != null)
                {
                    m_Button.AccessType = value;
                }
            }
        }
        /// <summary>
        /// &lt;BaseSDK&gt;steuert ob die Schreibmarkierung angezeigt werden darf
        /// </summary>
        [DefaultValue(true)]
        public bool ShowToBeWrittenState
        {	
            get 
            {
                return m_ShowToBeWrittenState;
            }

            set 
            {
                // Applied without a change check to whichever value control exists, and cached for
                // the next one created.
                m_ShowToBeWrittenState = value;
                if (m_TextBox != null)
                {
                    m_TextBox.ShowToBeWrittenState = value;
                }
                if (m_ComboBox != null)
                {
                    m_ComboBox.ShowToBeWrittenState = value;
                }
                if (m_Label != null)
                {
                    m_Label.ShowToBeWrittenState = value;
                }
                if (m_Button != null)
                {
                    m_Button.ShowToBeWrittenState = value;
                }
            }
        }

        /// <summary>
        /// The getter always returns the enum value cast from -1 and the setter ignores input. With
        /// a matching DefaultValue, the designer does not serialize the property.
        /// </summary>
        [DefaultValue((enumSDKLabelUsage)(-1))]
        public enumSDKLabelUsage LabelUsage
        {
            set { }
            get { return (enumSDKLabelUsage) (-1); }
        }

        #region New enumWriteValueMode
        /// <summary>
        /// Stored only. New text boxes and combo boxes read it at creation; labels and buttons and
        /// existing controls do not receive it.
        /// </summary>
        [DefaultValue(enumWriteValueMode.Default)]
        public enumWriteValueMode WriteValueMode
        {
            get
            {
                return m_WriteValueMode;
            }
            set
            {
                m_WriteValueMode = value;
            }
        }
        #endregion //New WriteValueMode

        /// <summary>
        /// Returns true without writing anything.
        /// </summary>
        public bool WriteValue()
        {
            return true;
        }

        /// <summary>
        /// reagiert das Control auf den Validitybit
        /// </summary>
        [DefaultValue(true)]
        public bool UseValidity
        {
            // Checked on each validity update, so a change takes effect with the next update.
            // Turning it off does not restore a row already hidden.
            set {m_UseValidity = value;}
            get {return m_UseValidity;}
        }

        /// <summary>
        /// Returns false without touching the value control.
        /// </summary>
        public bool DiscardUnsavedChanges()
        {
            return false;
        }

        /// <summary>
        /// Delegates to whichever value control exists and returns true. With None, value is left
        /// unchanged and the method still returns true.
        /// </summary>
        public bool GetValue(ref object value)
        {
            if (m_TextBox != null)
            {
                m_TextBox.GetValue(ref value);
                return true;
            }
            if (m_ComboBox != null)
            {
                m_ComboBox.GetValue(ref value);
                return true;
            }
            if (m_Label != null)
            {
                m_Label.GetValue(ref value);
                return true;
            }
            if (m_Button != null)
            {
                m_Button.GetValue(ref value);
                return true;
            }
            
            return true;
        }

        /// <summary>
        /// Delegates to the current value control. The text box and combo box branches return
        /// early, while the label and button branches fall through. The result is true in every
        /// case, including None.
        /// </summary>
        public bool SetValue(object value)
        {
            if (m_TextBox != null)
            {
                m_TextBox.SetValue(value);
                return true;
            }
            if (m_ComboBox != null)
            {
                m_ComboBox.SetValue(value);
                return true;
            }
            if (m_Label != null)
            {
                m_Label.SetValue(value);
            }
            if (m_Button != null)
            {
                m_Button.SetValue(value);
            }
            
            return true;
        }
        #endregion

        #region new IBaseHelp Members

        /// <summary>
        /// Forwarded to the current value control when it implements IBaseHelp. A value control
        /// created later receives the cached id in the VariableControlType setter.
        /// </summary>
        public string HelpContextId
        {
            set
            {
                if (m_HelpContextId != value)
                {
                    m_HelpContextId = value;
                    IBaseHelp helper = (IBaseHelp)m_TextBox ?? m_ComboBox ?? m_Label as IBaseHelp ?? m_Button;
                    if (helper != null)
                    {
                        helper.HelpContextId = m_HelpContextId;
                    }
                }
            }
            get
            {
                return m_HelpContextId;
            }
        }

        [DefaultValue((string)null)]
        public string HelpAnchor
        {
            // Same pattern as HelpContextId: cached, forwarded to an existing value control that
            // implements IBaseHelp, and applied again to each new one.
            set
            {
                if (m_HelpAnchor != value)
                {
                    m_HelpAnchor = value;
                    IBaseHelp helper = (IBaseHelp)m_TextBox ?? m_ComboBox ?? m_Label as IBaseHelp ?? m_Button;
                    if (helper != null)
                    {
                        helper.HelpAnchor = m_HelpAnchor;
                    } 
                }
            }
            get
            {
                return m_HelpAnchor;
            }
        }

        #endregion

        #region ScaleControl

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Skips layout if a resize arrives before InitializeComponent has created the child
            // controls that UpdateControlSize uses.
            if (this.ctrlDeviceValueState != null)
            {
                this.UpdateControlSize();
            }
        }

        /// <summary>
        /// WinForms calls this when the control is scaled. The factor passed in replaces the stored
        /// one instead of being multiplied with it. For example, 1.25 turns UnitsWidth 42 into
        /// (int)52.5 = 52.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            this.SetScaleFacor(factor);
        }

        /// <summary>
        /// Can also be called directly to apply a scale factor. It stores the factor and lays the
        /// row out again at once.
        /// </summary>
        public void SetScaleFacor(SizeF factor)
        {
            m_SizeFactor = factor;
            this.UpdateControlSize();
        }

        #endregion
    }
}
