/*
 * Builds the configuration page for one of two sensor outputs. The constructor first lays out the
 * designer-made controls, then binds each value editor, teach button, switch-mode widget and LED
 * to a named variable chosen from the menu name the page was created with. The distance label and
 * help button are bound the same way for both outputs. OnResize keeps the distance panel at the
 * bottom of the page as the page is resized or scrolled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SELBERO.PF.UCF77.UI.Display
{
	/// <summary>
	/// Summary description for ctrlDisplayConfigurationOutput.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( false )]
	public class ctrlDisplayConfigurationOutput : SELBERO.PF.UCF77.UI.Display.ctrlDisplayUCF77Base
	{
		#region Form Designer Fields

		private System.ComponentModel.Container components = null;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutputLogic;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutputType;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchPoint1;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchPoint2;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarRetroReflectiveModeOffset;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchPointHysteresis;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchOnDelay;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSwitchOffDelay;
		private SELBERO.BaseUI.GenericControl.BaseButton btTeachSwitchPoint2;
		private SELBERO.BaseUI.GenericControl.BaseButton btTeachSwitchPoint1;
		private SELBERO.PF.UCF77.UI.Controls.ctrlSwitchMode ctrlSwitchMode;
		private System.Windows.Forms.Panel panelDistance;
		private SELBERO.PF.BaseUi.UI.Controls.ctrlLED ctrlLEDOutput;
		private SELBERO.BaseUI.GenericControl.BaseLabel lblDistance;
		private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
		private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutputMode;

		#endregion

		#region Construction / Destruction

		/// <summary>
		/// InitializeComponent must run before any binding below, because every control field stays
		/// null until it has created the controls.
		/// </summary>
		public ctrlDisplayConfigurationOutput( String menuname ) :
			base(menuname,false,false,"")
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The help page path is relative, with a backslash separator, and is the same for both
			// outputs.
			this.HelpContextId = "html\\SensorOutputConfiguration.html";

			btHelp.VariableName			= SELBERO.PF.UCF77.Dtm.VAR.ButtonContextHelp.ToString();
			btHelp.Click				+= new System.EventHandler( btHelp_Click );

			// The match is exact and case-sensitive. Any other menu name, including null, falls
			// through to the output 2 bindings.
			if( menuname == PF.UCF77.Dtm.VAR.MenuConfigurationOutput1.ToString() )
			{
				ctrlVarOutputMode.VariableName						=	PF.UCF77.Dtm.VAR.VarOutputMode1.ToString();
				ctrlVarOutputLogic.VariableName						=	PF.UCF77.Dtm.VAR.VarOutputLogic1.ToString();
				ctrlVarOutputType.VariableName						=	PF.UCF77.Dtm.VAR.VarOutputType1.ToString();
				ctrlVarSwitchPoint1.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchPoint11.ToString();
				ctrlVarSwitchPoint2.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchPoint21.ToString();
				ctrlVarRetroReflectiveModeOffset.VariableName		=	PF.UCF77.Dtm.VAR.VarRetroReflectiveModeOffset1.ToString();
				ctrlVarSwitchPointHysteresis.VariableName			=	PF.UCF77.Dtm.VAR.VarSwitchingHysteresis1.ToString();
				ctrlVarSwitchOnDelay.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchOnDelay1.ToString();
				ctrlVarSwitchOffDelay.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchOffDelay1.ToString();
				btTeachSwitchPoint1.VariableName					=	PF.UCF77.Dtm.VAR.ButtonTeachSwitchPoint11.ToString();
				btTeachSwitchPoint2.VariableName					=	PF.UCF77.Dtm.VAR.ButtonTeachSwitchPoint21.ToString();
				// The switch-mode widget is given the same logic, mode and type variable names as
				// the three editors above, so both views refer to the same output variables.
				ctrlSwitchMode.OutputLogicVariable				=	PF.UCF77.Dtm.VAR.VarOutputLogic1.ToString();
				ctrlSwitchMode.OutputModeVariable					=	PF.UCF77.Dtm.VAR.VarOutputMode1.ToString();
				ctrlSwitchMode.OutputType							=	PF.UCF77.Dtm.VAR.VarOutputType1.ToString();
				ctrlLEDOutput.VariableName							=	PF.UCF77.Dtm.VAR.VarOutput1.ToString();

			}
			else
			{
				ctrlVarOutputMode.VariableName						=	PF.UCF77.Dtm.VAR.VarOutputMode2.ToString();
				ctrlVarOutputLogic.VariableName						=	PF.UCF77.Dtm.VAR.VarOutputLogic2.ToString();
				ctrlVarOutputType.VariableName						=	PF.UCF77.Dtm.VAR.VarOutputType2.ToString();
				ctrlVarSwitchPoint1.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchPoint12.ToString();
				ctrlVarSwitchPoint2.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchPoint22.ToString();
				ctrlVarRetroReflectiveModeOffset.VariableName		=	PF.UCF77.Dtm.VAR.VarRetroReflectiveModeOffset2.ToString();
				ctrlVarSwitchPointHysteresis.VariableName			=	PF.UCF77.Dtm.VAR.VarSwitchingHysteresis2.ToString();
				ctrlVarSwitchOnDelay.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchOnDelay2.ToString();
				ctrlVarSwitchOffDelay.VariableName					=	PF.UCF77.Dtm.VAR.VarSwitchOffDelay2.ToString();
				btTeachSwitchPoint1.VariableName					=	PF.UCF77.Dtm.VAR.ButtonTeachSwitchPoint12.ToString();
				btTeachSwitchPoint2.VariableName					=	PF.UCF77.Dtm.VAR.ButtonTeachSwitchPoint22.ToString();
				ctrlSwitchMode.OutputLogicVariable				=	PF.UCF77.Dtm.VAR.VarOutputLogic2.ToString();
				ctrlSwitchMode.OutputModeVariable					=	PF.UCF77.Dtm.VAR.VarOutputMode2.ToString();
				ctrlSwitchMode.OutputType							=	PF.UCF77.Dtm.VAR.VarOutputType2.ToString();
				ctrlLEDOutput.VariableName							=	PF.UCF77.Dtm.VAR.VarOutput2.ToString();
			}
			// This binding sits outside the branch, so both outputs share one distance text
			// variable.
			lblDistance.VariableName							=	PF.UCF77.Dtm.VAR.VarDistanceText.ToString();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, the call comes from finalization, and managed components
			// are left alone. The base class is always called last.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region protected methods
		/// <summary>
		/// Places the distance panel at whichever is lower: the bottom of the visible height or the
		/// bottom of the minimum scroll area. For example, with a panel height of 41 and a minimum
		/// scroll height of 300, a height of 400 gives Top 359, while a height of 250 gives Top
		/// 259.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			// This guard covers resize events raised before InitializeComponent has created the
			// panel.
			if(panelDistance != null)
			{
				if( Height > AutoScrollMinSize.Height)
				{
					panelDistance.Top = Height - panelDistance.Height;
				}
				else
				{
					panelDistance.Top = AutoScrollMinSize.Height - panelDistance.Height;
				}
			}
			base.OnResize (e);
		}
		#endregion

		#region Form Designer
		/// <summary>
		/// Designer-generated layout. The editors are stacked at x = 0 and all use the same
		/// validation and write variable names. Their Text values are placeholders wrapped in '#'.
		/// The order of the SetChildIndex calls sets the z-order, so changes should be made through
		/// the designer.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayConfigurationOutput));
			this.ctrlVarOutputMode = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarOutputLogic = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarOutputType = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSwitchPoint1 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSwitchPoint2 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarRetroReflectiveModeOffset = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSwitchPointHysteresis = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSwitchOnDelay = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.ctrlVarSwitchOffDelay = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
			this.btTeachSwitchPoint2 = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.btTeachSwitchPoint1 = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.ctrlSwitchMode = new SELBERO.PF.UCF77.UI.Controls.ctrlSwitchMode();
			this.panelDistance = new System.Windows.Forms.Panel();
			this.ctrlLEDOutput = new SELBERO.PF.BaseUi.UI.Controls.ctrlLED();
			this.lblDistance = new SELBERO.BaseUI.GenericControl.BaseLabel();
			this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
			this.panelTop.SuspendLayout();
			this.panelDistance.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.btHelp);
			this.panelTop.Size = new System.Drawing.Size(716, 36);
			this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
			// 
			// ctrlVarOutputMode
			// 
			this.ctrlVarOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarOutputMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarOutputMode.Location = new System.Drawing.Point(0, 4);
			this.ctrlVarOutputMode.Name = "ctrlVarOutputMode";
			this.ctrlVarOutputMode.ShowBorder = false;
			this.ctrlVarOutputMode.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarOutputMode.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarOutputMode.TabIndex = 138;
			this.ctrlVarOutputMode.Text = "#OutputMode#";
			this.ctrlVarOutputMode.UseValidity = true;
			this.ctrlVarOutputMode.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarOutputMode.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Enum;
			this.ctrlVarOutputMode.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarOutputMode.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarOutputLogic
			// 
			this.ctrlVarOutputLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarOutputLogic.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarOutputLogic.Location = new System.Drawing.Point(0, 32);
			this.ctrlVarOutputLogic.Name = "ctrlVarOutputLogic";
			this.ctrlVarOutputLogic.ShowBorder = false;
			this.ctrlVarOutputLogic.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarOutputLogic.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarOutputLogic.TabIndex = 139;
			this.ctrlVarOutputLogic.Text = "#OutputLogic#";
			this.ctrlVarOutputLogic.UseValidity = true;
			this.ctrlVarOutputLogic.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarOutputLogic.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Enum;
			this.ctrlVarOutputLogic.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarOutputLogic.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarOutputType
			// 
			this.ctrlVarOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarOutputType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarOutputType.Location = new System.Drawing.Point(0, 60);
			this.ctrlVarOutputType.Name = "ctrlVarOutputType";
			this.ctrlVarOutputType.ShowBorder = false;
			this.ctrlVarOutputType.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarOutputType.Size = new System.Drawing.Size(382, 26);
			this.ctrlVarOutputType.TabIndex = 140;
			this.ctrlVarOutputType.Text = "#OutputType#";
			this.ctrlVarOutputType.UseValidity = true;
			this.ctrlVarOutputType.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarOutputType.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Enum;
			this.ctrlVarOutputType.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarOutputType.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSwitchPoint1
			// 
			this.ctrlVarSwitchPoint1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSwitchPoint1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSwitchPoint1.Location = new System.Drawing.Point(0, 116);
			this.ctrlVarSwitchPoint1.MaxLength = 8;
			this.ctrlVarSwitchPoint1.Name = "ctrlVarSwitchPoint1";
			this.ctrlVarSwitchPoint1.ShowBorder = false;
			this.ctrlVarSwitchPoint1.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarSwitchPoint1.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarSwitchPoint1.TabIndex = 141;
			this.ctrlVarSwitchPoint1.Text = "#SwitchPoint1#";
			this.ctrlVarSwitchPoint1.UnitsVisible = true;
			this.ctrlVarSwitchPoint1.UseValidity = true;
			this.ctrlVarSwitchPoint1.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSwitchPoint1.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Numeric;
			this.ctrlVarSwitchPoint1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarSwitchPoint1.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSwitchPoint2
			// 
			this.ctrlVarSwitchPoint2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSwitchPoint2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSwitchPoint2.Location = new System.Drawing.Point(0, 142);
			this.ctrlVarSwitchPoint2.MaxLength = 8;
			this.ctrlVarSwitchPoint2.Name = "ctrlVarSwitchPoint2";
			this.ctrlVarSwitchPoint2.ShowBorder = false;
			this.ctrlVarSwitchPoint2.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarSwitchPoint2.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarSwitchPoint2.TabIndex = 142;
			this.ctrlVarSwitchPoint2.Text = "#SwitchPoint2#";
			this.ctrlVarSwitchPoint2.UnitsVisible = true;
			this.ctrlVarSwitchPoint2.UseValidity = true;
			this.ctrlVarSwitchPoint2.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSwitchPoint2.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Numeric;
			this.ctrlVarSwitchPoint2.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarSwitchPoint2.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarRetroReflectiveModeOffset
			// 
			this.ctrlVarRetroReflectiveModeOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarRetroReflectiveModeOffset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarRetroReflectiveModeOffset.Location = new System.Drawing.Point(0, 167);
			this.ctrlVarRetroReflectiveModeOffset.MaxLength = 8;
			this.ctrlVarRetroReflectiveModeOffset.Name = "ctrlVarRetroReflectiveModeOffset";
			this.ctrlVarRetroReflectiveModeOffset.ShowBorder = false;
			this.ctrlVarRetroReflectiveModeOffset.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarRetroReflectiveModeOffset.Size = new System.Drawing.Size(314, 32);
			this.ctrlVarRetroReflectiveModeOffset.TabIndex = 143;
			this.ctrlVarRetroReflectiveModeOffset.Text = "#RetroReflective ModeOffset#";
			this.ctrlVarRetroReflectiveModeOffset.UnitsVisible = true;
			this.ctrlVarRetroReflectiveModeOffset.UseValidity = true;
			this.ctrlVarRetroReflectiveModeOffset.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarRetroReflectiveModeOffset.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Numeric;
			this.ctrlVarRetroReflectiveModeOffset.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarRetroReflectiveModeOffset.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSwitchPointHysteresis
			// 
			this.ctrlVarSwitchPointHysteresis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSwitchPointHysteresis.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSwitchPointHysteresis.Location = new System.Drawing.Point(0, 198);
			this.ctrlVarSwitchPointHysteresis.Name = "ctrlVarSwitchPointHysteresis";
			this.ctrlVarSwitchPointHysteresis.ShowBorder = false;
			this.ctrlVarSwitchPointHysteresis.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarSwitchPointHysteresis.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarSwitchPointHysteresis.TabIndex = 144;
			this.ctrlVarSwitchPointHysteresis.Text = "#SwitchpointHysteresis#";
			this.ctrlVarSwitchPointHysteresis.UnitsVisible = true;
			this.ctrlVarSwitchPointHysteresis.UseValidity = true;
			this.ctrlVarSwitchPointHysteresis.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSwitchPointHysteresis.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Numeric;
			this.ctrlVarSwitchPointHysteresis.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarSwitchPointHysteresis.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSwitchOnDelay
			// 
			this.ctrlVarSwitchOnDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSwitchOnDelay.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSwitchOnDelay.Location = new System.Drawing.Point(0, 226);
			this.ctrlVarSwitchOnDelay.MaxLength = 8;
			this.ctrlVarSwitchOnDelay.Name = "ctrlVarSwitchOnDelay";
			this.ctrlVarSwitchOnDelay.ShowBorder = false;
			this.ctrlVarSwitchOnDelay.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarSwitchOnDelay.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarSwitchOnDelay.TabIndex = 145;
			this.ctrlVarSwitchOnDelay.Text = "#SwitchOnDelay#";
			this.ctrlVarSwitchOnDelay.UnitsVisible = true;
			this.ctrlVarSwitchOnDelay.UseValidity = true;
			this.ctrlVarSwitchOnDelay.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSwitchOnDelay.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Numeric;
			this.ctrlVarSwitchOnDelay.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarSwitchOnDelay.WriteVariableName = "VarWriteValue";
			// 
			// ctrlVarSwitchOffDelay
			// 
			this.ctrlVarSwitchOffDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlVarSwitchOffDelay.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrlVarSwitchOffDelay.Location = new System.Drawing.Point(0, 254);
			this.ctrlVarSwitchOffDelay.MaxLength = 8;
			this.ctrlVarSwitchOffDelay.Name = "ctrlVarSwitchOffDelay";
			this.ctrlVarSwitchOffDelay.ShowBorder = false;
			this.ctrlVarSwitchOffDelay.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.Idx_slash_Text;
			this.ctrlVarSwitchOffDelay.Size = new System.Drawing.Size(314, 26);
			this.ctrlVarSwitchOffDelay.TabIndex = 146;
			this.ctrlVarSwitchOffDelay.Text = "#SwitchOffDelay#";
			this.ctrlVarSwitchOffDelay.UnitsVisible = true;
			this.ctrlVarSwitchOffDelay.UseValidity = true;
			this.ctrlVarSwitchOffDelay.ValidationVariableName = "VarValidateVariable";
			this.ctrlVarSwitchOffDelay.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Numeric;
			this.ctrlVarSwitchOffDelay.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			this.ctrlVarSwitchOffDelay.WriteVariableName = "VarWriteValue";
			// 
			// btTeachSwitchPoint2
			// 
			this.btTeachSwitchPoint2.Location = new System.Drawing.Point(333, 143);
			this.btTeachSwitchPoint2.Name = "btTeachSwitchPoint2";
			this.btTeachSwitchPoint2.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btTeachSwitchPoint2.Size = new System.Drawing.Size(112, 25);
			this.btTeachSwitchPoint2.TabIndex = 148;
			this.btTeachSwitchPoint2.Text = "#Determine#";
			this.btTeachSwitchPoint2.UseVisualStyleBackColor = true;
			this.btTeachSwitchPoint2.ValueColor = System.Drawing.Color.Empty;
			// 
			// btTeachSwitchPoint1
			// 
			this.btTeachSwitchPoint1.Location = new System.Drawing.Point(333, 116);
			this.btTeachSwitchPoint1.Name = "btTeachSwitchPoint1";
			this.btTeachSwitchPoint1.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btTeachSwitchPoint1.Size = new System.Drawing.Size(112, 25);
			this.btTeachSwitchPoint1.TabIndex = 149;
			this.btTeachSwitchPoint1.Text = "#Determine#";
			this.btTeachSwitchPoint1.UseVisualStyleBackColor = true;
			this.btTeachSwitchPoint1.ValueColor = System.Drawing.Color.Empty;
			// 
			// ctrlSwitchMode
			// 
			this.ctrlSwitchMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.standardDiagnosticsViewTop;
			this.ctrlSwitchMode.AutoWrite = true;
			this.ctrlSwitchMode.BackgroundImageLayout = ImageLayout.None;
			this.ctrlSwitchMode.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Text;
			this.ctrlSwitchMode.Location = new System.Drawing.Point(388, 4);
			this.ctrlSwitchMode.Name = "ctrlSwitchMode";
			this.ctrlSwitchMode.ShowStatus = false;
			this.ctrlSwitchMode.Size = new System.Drawing.Size(287, 80);
			this.ctrlSwitchMode.TabIndex = 150;
			this.ctrlSwitchMode.UseValidity = true;
			// 
			// panelDistance
			// 
			this.panelDistance.Controls.Add(this.ctrlLEDOutput);
			this.panelDistance.Controls.Add(this.lblDistance);
			this.panelDistance.Location = new System.Drawing.Point(0, 288);
			this.panelDistance.Name = "panelDistance";
			this.panelDistance.Size = new System.Drawing.Size(314, 41);
			this.panelDistance.TabIndex = 151;
			// 
			// ctrlLEDOutput
			// 
			this.ctrlLEDOutput.AccessType = SDKTYPELIBLib.enumSDKAccessType.standardDiagnosticsViewBottom;
			this.ctrlLEDOutput.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDOutput.Location = new System.Drawing.Point(259, 3);
			this.ctrlLEDOutput.Name = "ctrlLEDOutput";
			this.ctrlLEDOutput.Size = new System.Drawing.Size(37, 35);
			this.ctrlLEDOutput.TabIndex = 1;
			this.ctrlLEDOutput.Value = 0;
			// 
			// lblDistance
			// 
			this.lblDistance.AccessType = SDKTYPELIBLib.enumSDKAccessType.standardDiagnosticsViewBottom;
			this.lblDistance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(177)), ((System.Byte)(192)));
			this.lblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDistance.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDistance.LabelType = SELBERO.BaseUI.GenericControl.EnumBaseLabelType.TextLabel;
			this.lblDistance.Location = new System.Drawing.Point(25, 0);
			this.lblDistance.Name = "lblDistance";
			this.lblDistance.Size = new System.Drawing.Size(228, 41);
			this.lblDistance.TabIndex = 0;
			this.lblDistance.Text = "DISTANCE";
			this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDistance.UseMnemonic = false;
			this.lblDistance.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.KeyAndClick;
			// 
			// btHelp
			// 
			this.btHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Hidden;
			this.btHelp.Location = new System.Drawing.Point(682, 2);
			this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btHelp.Name = "btHelp";
			this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
			this.btHelp.Size = new System.Drawing.Size(33, 33);
			this.btHelp.TabIndex = 152;
			this.btHelp.TabStop = false;
			this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
			// 
			// ctrlDisplayConfigurationOutput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.Controls.Add(this.panelDistance);
			this.Controls.Add(this.ctrlSwitchMode);
			this.Controls.Add(this.btTeachSwitchPoint1);
			this.Controls.Add(this.btTeachSwitchPoint2);
			this.Controls.Add(this.ctrlVarSwitchOffDelay);
			this.Controls.Add(this.ctrlVarSwitchOnDelay);
			this.Controls.Add(this.ctrlVarSwitchPointHysteresis);
			this.Controls.Add(this.ctrlVarRetroReflectiveModeOffset);
			this.Controls.Add(this.ctrlVarSwitchPoint2);
			this.Controls.Add(this.ctrlVarSwitchPoint1);
			this.Controls.Add(this.ctrlVarOutputType);
			this.Controls.Add(this.ctrlVarOutputLogic);
			this.Controls.Add(this.ctrlVarOutputMode);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "ctrlDisplayConfigurationOutput";
			this.Size = new System.Drawing.Size(716, 332);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.ctrlVarOutputMode, 0);
			this.Controls.SetChildIndex(this.ctrlVarOutputLogic, 0);
			this.Controls.SetChildIndex(this.ctrlVarOutputType, 0);
			this.Controls.SetChildIndex(this.ctrlVarSwitchPoint1, 0);
			this.Controls.SetChildIndex(this.ctrlVarSwitchPoint2, 0);
			this.Controls.SetChildIndex(this.ctrlVarRetroReflectiveModeOffset, 0);
			this.Controls.SetChildIndex(this.ctrlVarSwitchPointHysteresis, 0);
			this.Controls.SetChildIndex(this.ctrlVarSwitchOnDelay, 0);
			this.Controls.SetChildIndex(this.ctrlVarSwitchOffDelay, 0);
			this.Controls.SetChildIndex(this.btTeachSwitchPoint2, 0);
			this.Controls.SetChildIndex(this.btTeachSwitchPoint1, 0);
			this.Controls.SetChildIndex(this.ctrlSwitchMode, 0);
			this.Controls.SetChildIndex(this.panelDistance, 0);
			this.panelTop.ResumeLayout(false);
			this.panelDistance.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		public void  SetOutput(int output)
		{
		}
		#endregion
	}
}
