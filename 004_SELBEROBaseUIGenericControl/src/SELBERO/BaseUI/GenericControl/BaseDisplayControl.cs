using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Container;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// A display (page) of a container. The container shows and hides displays by DisplayName;
	/// the controls inside are written, discarded and read by the container's own walk, so the
	/// display hooks below only cover what a display holds beyond its controls.
	/// </summary>
	[ComVisible(false)]
	public class BaseDisplayControl : BaseControl, IBaseVariableManager2
	{
		private string m_DisplayName = "";
		private string m_HelpContextId = "";
		private Color m_BorderColor = SystemColors.ControlDark;

		public BaseDisplayControl()
			: this("", false)
		{
		}

		/// <summary>
		/// autoscroll: the display shows scroll bars when it is smaller than its content.
		/// </summary>
		public BaseDisplayControl(string displayname, bool autoscroll)
		{
			m_DisplayName = displayname;
			AutoScroll = autoscroll;
		}

		#region properties
		[Browsable(false)]
		public string DisplayName
		{
			get { return m_DisplayName; }
		}

		/// <summary>
		/// Help topic shown by ShowHelp.
		/// </summary>
		[DefaultValue("")]
		public string HelpContextId
		{
			get { return m_HelpContextId; }
			set { m_HelpContextId = value; }
		}

		public Color BorderColor
		{
			get { return m_BorderColor; }
			set
			{
				m_BorderColor = value;
				Invalidate();
			}
		}
		#endregion

		public void SetDisplayName(string name)
		{
			m_DisplayName = name;
		}

		protected override Color GetBorderColor()
		{
			return m_BorderColor;
		}

		/// <summary>
		/// A display is initialised as one control, also when it is added to its container later
		/// on: it hands the managers on to every variable manager inside it.
		/// </summary>
		protected override void OnInitialised()
		{
			base.OnInitialised();
			InitControls(this);
		}

		private void InitControls(Control ctrlcontainer)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				IBaseVariableManager manager = ctrl as IBaseVariableManager;
				if (manager != null)
				{
					manager.InitializeControl(ComponentManager, DisplayManager);
				}
				InitControls(ctrl);
			}
		}

		#region IBaseVariableManager2
		public virtual void OnLanguageIdChange(string languageid)
		{
		}
		#endregion

		/// <summary>
		/// Opens the help topic helpcontextid (none given: HelpContextId) through the container's
		/// help file.
		/// </summary>
		public void ShowHelp(string helpcontextid = null)
		{
			FDTBaseContainerControl container = DisplayContainer;
			if (container != null)
			{
				container.ShowHelp(string.IsNullOrEmpty(helpcontextid) ? m_HelpContextId : helpcontextid);
			}
		}

		/// <summary>
		/// Writes what the display holds beyond its controls; true when all was written.
		/// </summary>
		public virtual bool WriteValues()
		{
			return true;
		}

		/// <summary>
		/// Drops what the display holds beyond its controls; true when something was dropped.
		/// </summary>
		public virtual bool DiscardUnsavedChanges()
		{
			return false;
		}

		/// <summary>
		/// Supplies a value the display holds beyond its controls.
		/// </summary>
		public virtual bool GetCurrentValue(string variablename, ref object value)
		{
			return false;
		}

		/// <summary>
		/// Asked before the display is hidden; false keeps it shown. The edits its controls keep
		/// pending (AtDisplayChanging) are written now; a refused write keeps the display shown.
		/// </summary>
		public virtual bool PrepareSetInvisible()
		{
			FDTBaseContainerControl container = DisplayContainer;
			return container == null || container.WriteValues(this);
		}

		/// <summary>
		/// The container the display is shown in.
		/// </summary>
		private FDTBaseContainerControl DisplayContainer
		{
			get
			{
				FDTBaseContainerControl container = DisplayManager as FDTBaseContainerControl;
				for (Control ctrl = Parent; container == null && ctrl != null; ctrl = ctrl.Parent)
				{
					container = ctrl as FDTBaseContainerControl;
				}
				return container;
			}
		}

		/// <summary>
		/// Writes one variable through the container.
		/// </summary>
		public bool WriteVariable(SDKTYPELIBLib.enumSDKAccessType accesstype, string displayname, string variablename, object newvalue)
		{
			IBaseVariableWriter writer = GetVariableWriter(this);
			if (writer == null)
			{
				writer = DisplayManager as IBaseVariableWriter;
			}
			return writer != null && writer.WriteVariable(accesstype, displayname, variablename, newvalue);
		}
	}
}
