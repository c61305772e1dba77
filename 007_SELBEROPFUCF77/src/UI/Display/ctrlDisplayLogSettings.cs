/*
 * Edits the logging settings as a panel of controls, each bound to a device variable by its name.
 * The constructor runs the designer setup and then overrides parts of it: it sets variable names,
 * link-status display and an immediate write mode on each variable control. OK reads the log file
 * name from its control, writes it through WriteVariable and closes the UI. Cancel only closes the
 * UI. The path button opens a save dialog that puts the chosen path back into the file name
 * control, where it stays until OK writes it.
 */
using System;
using System.Windows.Forms;
using SDKTYPELIBLib;
using System.Runtime.InteropServices;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Controls;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.PF.UCF77.UI.Display
{
   [ComVisible(false)]
   public class ctrlDisplayLogSettings : ctrlDisplayUCF77Base
   {
      private System.ComponentModel.Container components;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLogFile;
      private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
      private SELBERO.BaseUI.GenericControl.BaseButton btOK;
      private SELBERO.BaseUI.GenericControl.BaseButton btCancel;
      private SELBERO.BaseUI.GenericControl.BaseButton btPath;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarTimeInterval;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarBeforeTrigger;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarAfterTrigger;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarToleranceMode;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlToleranceValue;
      private SELBERO.BaseUI.GenericControl.BaseComboBox cmbToleranceUnit;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLimitMode;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLimitValue;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLimitTrigger;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutput1;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOutput2;
      private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarLogMode;

      #region Konstruktor

      public ctrlDisplayLogSettings()
         : base(VAR.MenuLogSettings.ToString(), false, false, "")
      {
         // This must run first: every control field is created here, and each assignment below
         // would otherwise hit a null field.
         InitializeComponent();

         // Contexthelp
         this.HelpContextId = @"html\LogSettings.html";
         btHelp.VariableName = VAR.ButtonContextHelp.ToString();
         btHelp.Click += new EventHandler(btHelp_Click);
      
         // These names replace the designer's "ButtonDiscard" on btOK, because this code runs
         // after InitializeComponent.
         btCancel.VariableName = VAR.ButtonLogCancel.ToString();
         btOK.VariableName = VAR.ButtonLogOK.ToString();
         btCancel.Click += new EventHandler(btCancel_Click);
         btOK.Click += new EventHandler(btOK_Click);

         ctrlVarLogFile.VariableName = VAR.VarLogFilename.ToString();
         ctrlVarLogFile.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         // AlwaysOnline overrides the OfflineOnline mode set in the designer; the same override is
         // repeated for each variable control below.
         ctrlVarLogFile.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarLogMode.VariableName = VAR.VarLogMode.ToString();
         ctrlVarLogMode.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarLogMode.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;
         // KeyAndText replaces the designer's Text setting, so the log mode list shows each item's
         // key together with its text.
         ctrlVarLogMode.ShowEnumItems = enumSDKShowEnumItems.KeyAndText;

         ctrlVarTimeInterval.VariableName = VAR.VarLogTimeInterval.ToString();
         ctrlVarTimeInterval.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarTimeInterval.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarBeforeTrigger.VariableName = VAR.VarLogBefore.ToString();
         ctrlVarBeforeTrigger.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarBeforeTrigger.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarAfterTrigger.VariableName = VAR.VarLogAfter.ToString();
         ctrlVarAfterTrigger.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarAfterTrigger.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarToleranceMode.VariableName = VAR.VarLogToleranceMode.ToString();
         ctrlVarToleranceMode.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarToleranceMode.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlToleranceValue.VariableName = VAR.VarLogToleranceValue.ToString();
         ctrlToleranceValue.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlToleranceValue.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         // The unit combo is a BaseComboBox, not a variable control, so it gets only a variable
         // name and keeps its designer status and write settings.
         cmbToleranceUnit.VariableName = VAR.VarLogToleranceUnit.ToString();

         ctrlVarLimitMode.VariableName = VAR.VarLogLimitMode.ToString();
         ctrlVarLimitMode.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarLimitMode.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarLimitValue.VariableName = VAR.VarLogLimitValue.ToString();
         ctrlVarLimitValue.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarLimitValue.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarLimitTrigger.VariableName = VAR.VarLogLimitTrigger.ToString();
         ctrlVarLimitTrigger.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarLimitTrigger.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarOutput1.VariableName = VAR.VarLogOutput1.ToString();
         ctrlVarOutput1.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarOutput1.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;

         ctrlVarOutput2.VariableName = VAR.VarLogOutput2.ToString();
         ctrlVarOutput2.StatusVisible = enumStatusVisibilty.OnlyPhysicalLinkStatus;
         ctrlVarOutput2.WriteValueMode = BaseUI.enumWriteValueMode.AlwaysOnline;
      }
      #endregion

      /// <summary>
      /// Disposes the designer component container when disposing from code, then lets the base
      /// class release the child controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayLogSettings));
         this.ctrlVarLogMode = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarLogFile = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
         this.btOK = new SELBERO.BaseUI.GenericControl.BaseButton();
         this.btCancel = new SELBERO.BaseUI.GenericControl.BaseButton();
         this.btPath = new SELBERO.BaseUI.GenericControl.BaseButton();
         this.ctrlVarTimeInterval = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarBeforeTrigger = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarAfterTrigger = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarToleranceMode = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlToleranceValue = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.cmbToleranceUnit = new SELBERO.BaseUI.GenericControl.BaseComboBox();
         this.ctrlVarLimitMode = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarLimitValue = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarLimitTrigger = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarOutput1 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.ctrlVarOutput2 = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
         this.SuspendLayout();
         // 
         // panelTop
         // 
         this.panelTop.Size = new System.Drawing.Size(508, 36);
         // 
         // ctrlVarLogMode
         // 
         this.ctrlVarLogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarLogMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarLogMode.HelpContextId = null;
         this.ctrlVarLogMode.LabelWidth = 160;
         this.ctrlVarLogMode.Location = new System.Drawing.Point(3, 43);
         this.ctrlVarLogMode.Name = "ctrlVarLogMode";
         this.ctrlVarLogMode.ShowBorder = false;
         this.ctrlVarLogMode.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarLogMode.ShowToBeWrittenState = false;
         this.ctrlVarLogMode.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarLogMode.TabIndex = 138;
         this.ctrlVarLogMode.Text = "#Log Mode#";
         this.ctrlVarLogMode.UnitsValue = "Units";
         this.ctrlVarLogMode.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarLogMode.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarLogMode.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarLogMode.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarLogFile
         // 
         this.ctrlVarLogFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarLogFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarLogFile.HelpContextId = null;
         this.ctrlVarLogFile.LabelEllipsisMode = BaseUI.GenericControl.EnumEllipsisMode.PathElipsis;
         this.ctrlVarLogFile.LabelWidth = 160;
         this.ctrlVarLogFile.Location = new System.Drawing.Point(3, 11);
         this.ctrlVarLogFile.Name = "ctrlVarLogFile";
         this.ctrlVarLogFile.ShowBorder = false;
         this.ctrlVarLogFile.ShowToBeWrittenState = false;
         this.ctrlVarLogFile.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarLogFile.TabIndex = 142;
         this.ctrlVarLogFile.Text = "#Log file name#";
         this.ctrlVarLogFile.UnitsValue = "Units";
         this.ctrlVarLogFile.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarLogFile.VariableControlType = BaseUI.GenericControl.enumVariableControlType.TextBoxWithIndeactivatedEnter;
         this.ctrlVarLogFile.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarLogFile.WriteVariableName = "VarWriteValue";
         // 
         // btHelp
         // 
         this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btHelp.HelpContextId = null;
         this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
         this.btHelp.LabelUsage = BaseUI.enumSDKLabelUsage.Label;
         this.btHelp.Location = new System.Drawing.Point(575, 4);
         this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btHelp.Name = "btHelp";
         this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
         this.btHelp.Size = new System.Drawing.Size(33, 33);
         this.btHelp.TabIndex = 147;
         this.btHelp.TabStop = false;
         this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
         // 
         // btOK
         // 
         this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btOK.Enabled = false;
         this.btOK.HelpContextId = null;
         this.btOK.Location = new System.Drawing.Point(402, 204);
         this.btOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btOK.Name = "btOK";
         this.btOK.ReadOnlyColor = System.Drawing.Color.Empty;
         this.btOK.Size = new System.Drawing.Size(100, 27);
         this.btOK.TabIndex = 148;
         this.btOK.Text = "#OK#";
         this.btOK.UseHandling = false;
         this.btOK.ValueColor = System.Drawing.SystemColors.Control;
         this.btOK.VariableName = "ButtonDiscard";
         // 
         // btCancel
         // 
         this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btCancel.Enabled = false;
         this.btCancel.HelpContextId = null;
         this.btCancel.Location = new System.Drawing.Point(508, 205);
         this.btCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btCancel.Name = "btCancel";
         this.btCancel.ReadOnlyColor = System.Drawing.Color.Empty;
         this.btCancel.Size = new System.Drawing.Size(100, 27);
         this.btCancel.TabIndex = 149;
         this.btCancel.Text = "#Cancel#";
         this.btCancel.UseHandling = false;
         this.btCancel.ValueColor = System.Drawing.SystemColors.Control;
         // 
         // btPath
         // 
         this.btPath.Enabled = false;
         this.btPath.HelpContextId = null;
         this.btPath.LabelUsage = BaseUI.enumSDKLabelUsage.Label;
         this.btPath.Location = new System.Drawing.Point(526, 10);
         this.btPath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btPath.Name = "btPath";
         this.btPath.OnlyLabelObserver = true;
         this.btPath.ReadOnlyColor = System.Drawing.Color.Empty;
         this.btPath.Size = new System.Drawing.Size(25, 27);
         this.btPath.TabIndex = 150;
         this.btPath.Text = "...";
         this.btPath.UseHandling = false;
         this.btPath.ValueColor = System.Drawing.SystemColors.Control;
         this.btPath.VariableName = "ButtonDiscard";
         this.btPath.Click += new System.EventHandler(this.btPath_Click);
         // 
         // ctrlVarTimeInterval
         // 
         this.ctrlVarTimeInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarTimeInterval.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarTimeInterval.HelpContextId = null;
         this.ctrlVarTimeInterval.LabelWidth = 160;
         this.ctrlVarTimeInterval.Location = new System.Drawing.Point(3, 75);
         this.ctrlVarTimeInterval.Name = "ctrlVarTimeInterval";
         this.ctrlVarTimeInterval.ShowBorder = false;
         this.ctrlVarTimeInterval.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarTimeInterval.ShowToBeWrittenState = false;
         this.ctrlVarTimeInterval.Size = new System.Drawing.Size(288, 26);
         this.ctrlVarTimeInterval.TabIndex = 151;
         this.ctrlVarTimeInterval.Text = "#Time Interval#";
         this.ctrlVarTimeInterval.UnitsValue = "Units";
         this.ctrlVarTimeInterval.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarTimeInterval.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarTimeInterval.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarTimeInterval.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarBeforeTrigger
         // 
         this.ctrlVarBeforeTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarBeforeTrigger.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarBeforeTrigger.HelpContextId = null;
         this.ctrlVarBeforeTrigger.LabelWidth = 160;
         this.ctrlVarBeforeTrigger.Location = new System.Drawing.Point(3, 172);
         this.ctrlVarBeforeTrigger.Name = "ctrlVarBeforeTrigger";
         this.ctrlVarBeforeTrigger.ShowBorder = false;
         this.ctrlVarBeforeTrigger.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarBeforeTrigger.ShowToBeWrittenState = false;
         this.ctrlVarBeforeTrigger.Size = new System.Drawing.Size(358, 26);
         this.ctrlVarBeforeTrigger.TabIndex = 152;
         this.ctrlVarBeforeTrigger.Text = "#Before Trigger#";
         this.ctrlVarBeforeTrigger.UnitsValue = "Units";
         this.ctrlVarBeforeTrigger.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarBeforeTrigger.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarBeforeTrigger.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarBeforeTrigger.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarAfterTrigger
         // 
         this.ctrlVarAfterTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarAfterTrigger.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarAfterTrigger.HelpContextId = null;
         this.ctrlVarAfterTrigger.LabelWidth = 160;
         this.ctrlVarAfterTrigger.Location = new System.Drawing.Point(3, 204);
         this.ctrlVarAfterTrigger.Name = "ctrlVarAfterTrigger";
         this.ctrlVarAfterTrigger.ShowBorder = false;
         this.ctrlVarAfterTrigger.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarAfterTrigger.ShowToBeWrittenState = false;
         this.ctrlVarAfterTrigger.Size = new System.Drawing.Size(358, 26);
         this.ctrlVarAfterTrigger.TabIndex = 153;
         this.ctrlVarAfterTrigger.Text = "#After Trigger#";
         this.ctrlVarAfterTrigger.UnitsValue = "Units";
         this.ctrlVarAfterTrigger.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarAfterTrigger.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarAfterTrigger.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarAfterTrigger.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarToleranceMode
         // 
         this.ctrlVarToleranceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarToleranceMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarToleranceMode.HelpContextId = null;
         this.ctrlVarToleranceMode.LabelWidth = 160;
         this.ctrlVarToleranceMode.Location = new System.Drawing.Point(3, 75);
         this.ctrlVarToleranceMode.Name = "ctrlVarToleranceMode";
         this.ctrlVarToleranceMode.ShowBorder = false;
         this.ctrlVarToleranceMode.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarToleranceMode.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarToleranceMode.TabIndex = 154;
         this.ctrlVarToleranceMode.Text = "#Tolerance Mode#";
         this.ctrlVarToleranceMode.UnitsValue = "Units";
         this.ctrlVarToleranceMode.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarToleranceMode.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarToleranceMode.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarToleranceMode.WriteVariableName = "VarWriteValue";
         // 
         // ctrlToleranceValue
         // 
         this.ctrlToleranceValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlToleranceValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlToleranceValue.HelpContextId = null;
         this.ctrlToleranceValue.LabelWidth = 160;
         this.ctrlToleranceValue.Location = new System.Drawing.Point(3, 107);
         this.ctrlToleranceValue.Name = "ctrlToleranceValue";
         this.ctrlToleranceValue.ShowBorder = false;
         this.ctrlToleranceValue.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlToleranceValue.ShowToBeWrittenState = false;
         this.ctrlToleranceValue.Size = new System.Drawing.Size(259, 26);
         this.ctrlToleranceValue.TabIndex = 155;
         this.ctrlToleranceValue.Text = "#Tolerance Mode#";
         this.ctrlToleranceValue.UnitsValue = "Units";
         this.ctrlToleranceValue.ValidationVariableName = "VarValidateVariable";
         this.ctrlToleranceValue.VariableControlType = BaseUI.GenericControl.enumVariableControlType.TextBox;
         this.ctrlToleranceValue.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlToleranceValue.WriteVariableName = "VarWriteValue";
         // 
         // cmbToleranceUnit
         // 
         this.cmbToleranceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbToleranceUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cmbToleranceUnit.FormattingEnabled = true;
         this.cmbToleranceUnit.Location = new System.Drawing.Point(268, 107);
         this.cmbToleranceUnit.Name = "cmbToleranceUnit";
         this.cmbToleranceUnit.ReadOnlyBackColor = System.Drawing.Color.Empty;
         this.cmbToleranceUnit.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.cmbToleranceUnit.ShowToBeWrittenState = false;
         this.cmbToleranceUnit.Size = new System.Drawing.Size(252, 24);
         this.cmbToleranceUnit.TabIndex = 156;
         // 
         // ctrlVarLimitMode
         // 
         this.ctrlVarLimitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarLimitMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarLimitMode.HelpContextId = null;
         this.ctrlVarLimitMode.LabelWidth = 160;
         this.ctrlVarLimitMode.Location = new System.Drawing.Point(3, 75);
         this.ctrlVarLimitMode.Name = "ctrlVarLimitMode";
         this.ctrlVarLimitMode.ShowBorder = false;
         this.ctrlVarLimitMode.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarLimitMode.ShowToBeWrittenState = false;
         this.ctrlVarLimitMode.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarLimitMode.TabIndex = 157;
         this.ctrlVarLimitMode.Text = "#Tolerance Mode#";
         this.ctrlVarLimitMode.UnitsValue = "Units";
         this.ctrlVarLimitMode.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarLimitMode.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarLimitMode.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarLimitMode.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarLimitValue
         // 
         this.ctrlVarLimitValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarLimitValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarLimitValue.HelpContextId = null;
         this.ctrlVarLimitValue.LabelWidth = 160;
         this.ctrlVarLimitValue.Location = new System.Drawing.Point(3, 139);
         this.ctrlVarLimitValue.Name = "ctrlVarLimitValue";
         this.ctrlVarLimitValue.ShowBorder = false;
         this.ctrlVarLimitValue.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarLimitValue.ShowToBeWrittenState = false;
         this.ctrlVarLimitValue.Size = new System.Drawing.Size(335, 26);
         this.ctrlVarLimitValue.TabIndex = 158;
         this.ctrlVarLimitValue.Text = "#Tolerance Mode#";
         this.ctrlVarLimitValue.UnitsValue = "Units";
         this.ctrlVarLimitValue.UnitsVisible = true;
         this.ctrlVarLimitValue.UnitsWidth = 76;
         this.ctrlVarLimitValue.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarLimitValue.VariableControlType = BaseUI.GenericControl.enumVariableControlType.TextBox;
         this.ctrlVarLimitValue.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarLimitValue.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarLimitTrigger
         // 
         this.ctrlVarLimitTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarLimitTrigger.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarLimitTrigger.HelpContextId = null;
         this.ctrlVarLimitTrigger.LabelWidth = 160;
         this.ctrlVarLimitTrigger.Location = new System.Drawing.Point(3, 107);
         this.ctrlVarLimitTrigger.Name = "ctrlVarLimitTrigger";
         this.ctrlVarLimitTrigger.ShowBorder = false;
         this.ctrlVarLimitTrigger.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarLimitTrigger.ShowToBeWrittenState = false;
         this.ctrlVarLimitTrigger.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarLimitTrigger.TabIndex = 159;
         this.ctrlVarLimitTrigger.Text = "#Before Trigger#";
         this.ctrlVarLimitTrigger.UnitsValue = "Units";
         this.ctrlVarLimitTrigger.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarLimitTrigger.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarLimitTrigger.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarLimitTrigger.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarOutput1
         // 
         this.ctrlVarOutput1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarOutput1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarOutput1.HelpContextId = null;
         this.ctrlVarOutput1.LabelWidth = 160;
         this.ctrlVarOutput1.Location = new System.Drawing.Point(3, 75);
         this.ctrlVarOutput1.Name = "ctrlVarOutput1";
         this.ctrlVarOutput1.ShowBorder = false;
         this.ctrlVarOutput1.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarOutput1.ShowToBeWrittenState = false;
         this.ctrlVarOutput1.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarOutput1.TabIndex = 160;
         this.ctrlVarOutput1.Text = "#Output 1#";
         this.ctrlVarOutput1.UnitsValue = "Units";
         this.ctrlVarOutput1.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarOutput1.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarOutput1.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarOutput1.WriteVariableName = "VarWriteValue";
         // 
         // ctrlVarOutput2
         // 
         this.ctrlVarOutput2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.ctrlVarOutput2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ctrlVarOutput2.HelpContextId = null;
         this.ctrlVarOutput2.LabelWidth = 160;
         this.ctrlVarOutput2.Location = new System.Drawing.Point(3, 107);
         this.ctrlVarOutput2.Name = "ctrlVarOutput2";
         this.ctrlVarOutput2.ShowBorder = false;
         this.ctrlVarOutput2.ShowEnumItems = BaseUI.GenericControl.enumSDKShowEnumItems.Text;
         this.ctrlVarOutput2.ShowToBeWrittenState = false;
         this.ctrlVarOutput2.Size = new System.Drawing.Size(517, 26);
         this.ctrlVarOutput2.TabIndex = 161;
         this.ctrlVarOutput2.Text = "#Output 2#";
         this.ctrlVarOutput2.UnitsValue = "Units";
         this.ctrlVarOutput2.ValidationVariableName = "VarValidateVariable";
         this.ctrlVarOutput2.VariableControlType = BaseUI.GenericControl.enumVariableControlType.ListBox;
         this.ctrlVarOutput2.WriteValueMode = BaseUI.enumWriteValueMode.OfflineOnline;
         this.ctrlVarOutput2.WriteVariableName = "VarWriteValue";
         // 
         // ctrlDisplayLogSettings
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScroll = true;
         this.Controls.Add(this.cmbToleranceUnit);
         this.Controls.Add(this.btPath);
         this.Controls.Add(this.btOK);
         this.Controls.Add(this.btCancel);
         this.Controls.Add(this.btHelp);
         this.Controls.Add(this.ctrlVarLogFile);
         this.Controls.Add(this.ctrlVarAfterTrigger);
         this.Controls.Add(this.ctrlVarBeforeTrigger);
         this.Controls.Add(this.ctrlToleranceValue);
         this.Controls.Add(this.ctrlVarOutput2);
         this.Controls.Add(this.ctrlVarLimitTrigger);
         this.Controls.Add(this.ctrlVarLimitValue);
         this.Controls.Add(this.ctrlVarLogMode);
         this.Controls.Add(this.ctrlVarLimitMode);
         this.Controls.Add(this.ctrlVarToleranceMode);
         this.Controls.Add(this.ctrlVarTimeInterval);
         this.Controls.Add(this.ctrlVarOutput1);
         this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.Name = "ctrlDisplayLogSettings";
         this.ShowHeadline = false;
         this.ShowLogo = false;
         this.Size = new System.Drawing.Size(611, 240);
         this.Controls.SetChildIndex(this.ctrlVarOutput1, 0);
         this.Controls.SetChildIndex(this.ctrlVarTimeInterval, 0);
         this.Controls.SetChildIndex(this.ctrlVarToleranceMode, 0);
         this.Controls.SetChildIndex(this.ctrlVarLimitMode, 0);
         this.Controls.SetChildIndex(this.ctrlVarLogMode, 0);
         this.Controls.SetChildIndex(this.ctrlVarLimitValue, 0);
         this.Controls.SetChildIndex(this.ctrlVarLimitTrigger, 0);
         this.Controls.SetChildIndex(this.ctrlVarOutput2, 0);
         this.Controls.SetChildIndex(this.ctrlToleranceValue, 0);
         this.Controls.SetChildIndex(this.ctrlVarBeforeTrigger, 0);
         this.Controls.SetChildIndex(this.ctrlVarAfterTrigger, 0);
         this.Controls.SetChildIndex(this.panelTop, 0);
         this.Controls.SetChildIndex(this.ctrlVarLogFile, 0);
         this.Controls.SetChildIndex(this.btHelp, 0);
         this.Controls.SetChildIndex(this.btCancel, 0);
         this.Controls.SetChildIndex(this.btOK, 0);
         this.Controls.SetChildIndex(this.btPath, 0);
         this.Controls.SetChildIndex(this.cmbToleranceUnit, 0);
         this.ResumeLayout(false);

      }
      #endregion

      #region Eventhandler

      /// <summary>
      /// Writes only the file name explicitly: the value comes from the control, whether typed or
      /// filled in by btPath_Click. It goes to VarLogFilename under DisplayManager.WriteMenuName,
      /// and the UI closes right after.
      /// </summary>
      private void btOK_Click(object sender, EventArgs e)
      {
         // Starts as an empty string so value.ToString() still has a value to use if GetValue does
         // not assign one.
         object value = "";
         ctrlVarLogFile.GetValue(ref value);
         WriteVariable(enumSDKAccessType.Value, DisplayManager.WriteMenuName, VAR.VarLogFilename.ToString(), value.ToString());
         DisplayManager.CloseUI();
      }

      private void btCancel_Click(object sender, EventArgs e)
      {
         // Closes without writing the file name, so a path picked through btPath is dropped.
         DisplayManager.CloseUI();
      }

      private void btPath_Click(object sender, EventArgs e)
      {
         // Reads the current file name to seed the dialog's FileName.
         object value = "";
         ctrlVarLogFile.GetValue(ref value);
         using (SaveFileDialog sfd = new SaveFileDialog())
         {
            // Builds two filter entries, CSV and text, with labels from DianavLoc.GetLabel for the
            // current language; each label is followed by its pattern pair.
            sfd.Filter = DisplayManager.DianavLoc.GetLabel("FilterCsv", DisplayManager.LanguageId, "CSV Files", "frmExport") + "(*.csv)|*.csv|" +
                               DisplayManager.DianavLoc.GetLabel("FilterTxt", DisplayManager.LanguageId, "Text Files", "frmExport") + "(*.txt)|*.txt";
            // FilterIndex is 1-based, so 1 preselects the CSV entry.
            sfd.FilterIndex = 1;
            // If the user types a name with no extension, the dialog appends "csv", so "log"
            // becomes "log.csv".
            sfd.DefaultExt = "csv";
            sfd.ValidateNames = true;
            // Restores the process's current directory after the dialog closes, so later relative
            // paths are not changed by browsing.
            sfd.RestoreDirectory = true;
            sfd.FileName = value.ToString();
            // The control is updated only on OK; if the dialog is cancelled, the previous name
            // stays.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
               value = sfd.FileName;
               // This sets only the control's value; nothing reaches the device until btOK_Click
               // writes it.
               ctrlVarLogFile.SetValue(value);
            }
         }
      }

      #endregion

   }
}
