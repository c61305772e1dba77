/*
 * Shows two values fixed when the pop-up is created, in a layout built in code: a heading row, a
 * data-set row and a device row, with two buttons below them. The constructor stores its
 * arguments, builds the layout, and then sets VariableName, which binds the heading, value and
 * unit labels to one variable. Only after that does it show the two stored values. Both buttons
 * end in CloseControl, so the pop-up hides and raises HideControl whether or not a value was
 * written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SDKTYPELIBLib;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;

namespace SELBERO.PF.BaseUi.UI.Display
{
	/// <summary>
	/// Pop-up that compares the value of a variable in the data set with the value read from the
	/// device, both as they were when it was opened. "Take over" writes the device value into
	/// the data set: to the write variable as the variable's name when one is given, else to the
	/// variable itself.
	/// </summary>
	[ComVisible(false)]
	public class ctrlDisplayDeviceValueState : ctrlBaseDisplayExtendedFunctions
	{
		/// <summary>
		/// Sizes are in pixels. Each row is CROW_HEIGHT tall, and the total width adds a margin of
		/// 8 on each side.
		/// </summary>
		private const int CCAPTION_WIDTH = 90;
		private const int CUNIT_WIDTH = 42;
		private const int CROW_HEIGHT = 24;

		private IBaseVariableWriter m_VariableWriter;
		private string m_WriteMenuName;
		private object m_OfflineValue;
		private object m_OnlineValue;
		private string m_SDKVariable;
		private string m_SDKWriteVariable;
		private EnumBaseLabelType m_LabelType = EnumBaseLabelType.enumBaseDescriptionLabel;

		private BaseLabel lblVariable;
		private Label lblCOffline;
		private Label lblCOnline;
		private BaseLabel lblOffline;
		private BaseLabel lblOnline;
		private BaseLabel lblUnitOffline;
		private BaseLabel lblUnitOnline;
		private Button btTakeOver;
		private Button btClose;

		public ctrlDisplayDeviceValueState(IBaseVariableWriter variablewriter, string writemenuname, object offlinevalue, object onlinevalue,
			string variable, string writevariable, int valuewidth, bool useunit)
			: base("DisplayDeviceValueState", "")
		{
			m_VariableWriter = variablewriter;
			m_WriteMenuName = writemenuname;
			m_OfflineValue = offlinevalue;
			m_OnlineValue = onlinevalue;
			m_SDKVariable = variable;
			// A null write variable becomes empty, which btTakeOver_Click takes as writing the
			// device value to the variable itself.
			m_SDKWriteVariable = writevariable ?? "";

			// The value column is at least 80 wide. For example, valuewidth 50 with units gives a
			// width of 8 + 90 + 80 + 42 + 8 = 228.
			InitializeComponent(Math.Max(valuewidth, 80), useunit);

			VariableName = variable;
			// A null value is shown as empty text.
			lblOffline.SetValue(offlinevalue ?? "");
			lblOnline.SetValue(onlinevalue ?? "");
			// Take over needs a writer and a device value, so a null online value leaves the
			// button disabled. The click handler checks both conditions again.
			btTakeOver.Enabled = (m_VariableWriter != null && onlinevalue != null);
		}

		/// <summary>
		/// The rows start at y = 4, 28 and 52, and the buttons at 80. The height is 16 + 3 * 24 +
		/// 26 + 8 = 122.
		/// </summary>
		private void InitializeComponent(int valuewidth, bool useunit)
		{
			int unitwidth = useunit ? CUNIT_WIDTH : 0;
			int width = 8 + CCAPTION_WIDTH + valuewidth + unitwidth + 8;
			this.lblVariable = new BaseLabel();
			this.lblCOffline = new Label();
			this.lblCOnline = new Label();
			this.lblOffline = new BaseLabel();
			this.lblOnline = new BaseLabel();
			this.lblUnitOffline = new BaseLabel();
			this.lblUnitOnline = new BaseLabel();
			this.btTakeOver = new Button();
			this.btClose = new Button();
			this.panelData.SuspendLayout();
			this.SuspendLayout();

			this.lblVariable.Font = new Font("Arial", 9.75F, FontStyle.Bold);
			this.lblVariable.LabelType = EnumBaseLabelType.Label;
			this.lblVariable.OnlyLabelObserver = true;
			this.lblVariable.Location = new Point(8, 4);
			this.lblVariable.Size = new Size(width - 16, CROW_HEIGHT);
			this.lblVariable.TextAlign = ContentAlignment.MiddleLeft;
			this.lblVariable.UseValidity = false;

			InitRow(this.lblCOffline, this.lblOffline, this.lblUnitOffline, "Data set", 4 + CROW_HEIGHT, valuewidth, useunit);
			InitRow(this.lblCOnline, this.lblOnline, this.lblUnitOnline, "Device", 4 + 2 * CROW_HEIGHT, valuewidth, useunit);

			this.btTakeOver.Location = new Point(8, 8 + 3 * CROW_HEIGHT);
			this.btTakeOver.Size = new Size(100, 26);
			this.btTakeOver.Text = "Take over";
			this.btTakeOver.Click += new EventHandler(btTakeOver_Click);

			this.btClose.Location = new Point(width - 108, 8 + 3 * CROW_HEIGHT);
			this.btClose.Size = new Size(100, 26);
			this.btClose.Text = "Close";
			this.btClose.Click += new EventHandler(btClose_Click);

			this.panelData.Controls.Add(this.lblVariable);
			this.panelData.Controls.Add(this.lblCOffline);
			this.panelData.Controls.Add(this.lblOffline);
			this.panelData.Controls.Add(this.lblUnitOffline);
			this.panelData.Controls.Add(this.lblCOnline);
			this.panelData.Controls.Add(this.lblOnline);
			this.panelData.Controls.Add(this.lblUnitOnline);
			this.panelData.Controls.Add(this.btTakeOver);
			this.panelData.Controls.Add(this.btClose);
			this.Name = "ctrlDisplayDeviceValueState";
			this.Size = new Size(width, 16 + 3 * CROW_HEIGHT + 26 + 8);
			this.panelData.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void InitRow(Label caption, BaseLabel value, BaseLabel unit, string text, int top, int valuewidth, bool useunit)
		{
			caption.Location = new Point(8, top);
			caption.Size = new Size(CCAPTION_WIDTH, CROW_HEIGHT);
			caption.Text = text;
			caption.TextAlign = ContentAlignment.MiddleLeft;

			value.BorderStyle = BorderStyle.FixedSingle;
			value.Location = new Point(8 + CCAPTION_WIDTH, top + 1);
			value.Size = new Size(valuewidth, CROW_HEIGHT - 2);
			value.OnlyLabelObserver = true;
			value.LabelType = EnumBaseLabelType.Value;
			value.TextAlign = ContentAlignment.MiddleLeft;
			value.UseValidity = false;

			// The unit column follows the value column. When units are off, the label is hidden
			// and its width is left out of the pop-up width.
			unit.Location = new Point(8 + CCAPTION_WIDTH + valuewidth, top);
			unit.Size = new Size(CUNIT_WIDTH, CROW_HEIGHT);
			unit.LabelType = EnumBaseLabelType.Unit;
			unit.TextAlign = ContentAlignment.MiddleLeft;
			unit.UseValidity = false;
			unit.Visible = useunit;
		}

		/// <summary>
		/// How the two values are shown: enum values as the text of their entry
		/// (ValueEnum and its names), every other type as they are.
		/// </summary>
		[DefaultValue(EnumBaseLabelType.enumBaseDescriptionLabel)]
		public EnumBaseLabelType LabelType
		{
			get { return m_LabelType; }
			set
			{
				m_LabelType = value;
				// Only ValueEnum is passed on to the value labels. Any other type, including the
				// default description label, shows the values as Value.
				EnumBaseLabelType valuetype = (value == EnumBaseLabelType.ValueEnum) ? EnumBaseLabelType.ValueEnum : EnumBaseLabelType.Value;
				lblOffline.LabelType = valuetype;
				lblOnline.LabelType = valuetype;
			}
		}

		/// <summary>
		/// The compared variable; its label heads the pop-up.
		/// </summary>
		[DefaultValue("")]
		public string VariableName
		{
			get { return m_SDKVariable; }
			set
			{
				m_SDKVariable = value;
				lblVariable.VariableName = value;
				lblVariable.Text = value;
				lblOffline.VariableName = value;
				lblOnline.VariableName = value;
				lblUnitOffline.VariableName = value;
				lblUnitOnline.VariableName = value;
			}
		}

		private void btTakeOver_Click(object sender, EventArgs e)
		{
			if (m_VariableWriter != null && m_OnlineValue != null)
			{
				if (m_SDKWriteVariable != "")
				{
					m_VariableWriter.WriteVariable(enumSDKAccessType.enumSDKOffline, m_WriteMenuName, m_SDKWriteVariable, m_SDKVariable);
				}
				else
				{
					m_VariableWriter.WriteVariable(enumSDKAccessType.enumSDKOffline, m_WriteMenuName, m_SDKVariable, m_OnlineValue);
				}
			}
			CloseControl();
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			CloseControl();
		}
	}
}
