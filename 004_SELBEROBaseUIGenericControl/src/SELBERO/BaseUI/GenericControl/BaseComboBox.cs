/*
 * Binds a WinForms combo box to an SDK variable. InitializeControl registers observers with the
 * component manager. Their updates reach OnObserverUpdate and OnLabelObserverUpdate through
 * ObserverCallbackHelper, move to the control's thread when needed, and are applied by DoOnUpdate
 * and DoOnLabelUpdate. SetItems turns a "key=text|..." string into the parallel key and label
 * arrays behind Items, and SelectValue maps a key to an entry. User edits go through UserChanged
 * and SetChanged, which keep m_Changed, the bold font and the listeners in step, and WriteValue
 * sends the current key through the variable writer. Until InitializeControl has run, nothing is
 * observed and edits are neither tracked nor written.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.General;
using SELBERO.BaseUI.Interfaces;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// Combo box bound to an enum variable. The entries come from the choice list of the variable
	/// ("key=text|key=text"), or from the value of the item variable when one is set; the entry
	/// whose key equals the device value is selected. A choice of the user is marked as changed
	/// and written as its key, at once or on Enter as the write mode says.
	/// </summary>
	[ComVisible(false)]
	public class BaseComboBox : System.Windows.Forms.ComboBox, IBaseVariableManager, IBaseVariable, IBaseHelp
	{
		#region private members
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
		private delegate void DoOnLabelUpdateDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);

		private System.ComponentModel.Container components = null;
		private string m_SDKVariable = "";
		private string m_ItemVariable = "";
		private string m_Scope = "GLOBAL";
		/// <summary>
		/// Observer ids come from SDKComponentObserverDesc.GetNextId; DoOnUpdate tells item
		/// variable updates from the variable's own by comparing with m_ItemVariableId.
		/// </summary>
		private int m_SDKVariableId = 0;
		private int m_ItemVariableId = 0;
		/// <summary>
		/// The configured access type; m_UsedSDKAccessType is the one passed to observers and
		/// writes, and InitializeControl replaces it with the container's when it is
		/// enumSDKAcc_NotDefined.
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_System;
		private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_System;
		private IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;
		private IBaseVariableWriter m_VariableWriter = null;
		private enumWriteValueMode m_WriteValueMode = enumWriteValueMode.UseContainerSetting;
		private enumSDKShowEnumItems m_ShowEnumItems = enumSDKShowEnumItems.enumSDKShowEnumDescription;
		private bool m_ShowToBeWrittenState = true;
		private bool m_UseValidity = true;
		private bool m_UseHandling = true;
		private bool m_bReadonly = false;
		private bool m_bLocked = false;
		/// <summary>
		/// True while a user choice differs from m_Value and waits to be written; it drives the
		/// bold font and WriteValue.
		/// </summary>
		private bool m_Changed = false;
		/// <summary>
		/// Set while the code itself changes the selection or text, so UserChanged and
		/// CommitSelection do not take it for a user edit.
		/// </summary>
		private bool m_ChangeBlocked = false;
		/// <summary>
		/// The last value from the device (or SetValue), as text; a choice equal to it is no change.
		/// </summary>
		private string m_Value = "";
		/// <summary>
		/// Parallel arrays: entry i of Items shows key m_ItemDataList[i] and label
		/// m_ItemLabelList[i].
		/// </summary>
		private string[] m_ItemDataList = new string[0];
		private string[] m_ItemLabelList = new string[0];
		private Color m_DefForeColor;
		private Color m_DefBackColor;
		private Color m_ReadonlyBackColor = Color.Empty;
		/// <summary>
		/// Text ids of every observer added by AddObserver, so Dispose can remove each one from the
		/// component manager.
		/// </summary>
		private ArrayList m_SdkIdList;
		private ObserverCallbackHelper m_ObserverCallbackHelper;
		private string m_HelpContextId;
		private string m_HelpAnchor;
		#endregion

		public BaseComboBox()
		{
			components = new System.ComponentModel.Container();
			// Colours taken at construction, restored when the status is no longer to-be-written
			// and when the lock is lifted.
			m_DefForeColor = ForeColor;
			m_DefBackColor = BackColor;
			m_SdkIdList = new ArrayList();
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate),
				new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A pending choice is written before the observers go away, but only in AutoWrite
				// mode; WriteValue itself does nothing when nothing is changed.
				if (m_VariableWriter != null && ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					WriteValue();
				}
				if (m_ComponentManager != null && m_SdkIdList != null)
				{
					for (int i = 0; i < m_SdkIdList.Count; i++)
					{
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}
				}
				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			m_SdkIdList = null;
			m_ObserverCallbackHelper = null;
			m_VariableWriter = null;
			m_ComponentManager = null;
			m_DisplayManager = null;
			base.Dispose(disposing);
		}

		#region IBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;
			// Without a writer from the parent, UserChanged ignores edits and WriteValue sends
			// nothing.
			m_VariableWriter = BaseControl.GetVariableWriter(this.Parent);
			if (m_UsedSDKAccessType == SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_NotDefined)
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);
			}

			// Nothing is observed for the variable when VariableName is empty; only the item
			// variable may then fill the list.
			if (m_SDKVariable != "")
			{
				m_SDKVariableId = SDKComponentObserverDesc.GetNextId();
				AddObserver(m_SDKVariableId, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, m_SDKVariableId,
					new enumSDKStdAttributeObserver[]
					{
						enumSDKStdAttributeObserver.enumSDKStdObs_VALUE,
						enumSDKStdAttributeObserver.enumSDKStdObs_READONLY,
						enumSDKStdAttributeObserver.enumSDKStdObs_VALIDITY,
						enumSDKStdAttributeObserver.enumSDKStdObs_STATUS
					}));
				// Without an item variable the entries are the choice list of the variable itself.
				if (m_ItemVariable == "")
				{
					// The choice list is observed through the label module in m_Scope; its text
					// arrives in DoOnLabelUpdate.
					int id = SDKComponentObserverDesc.GetNextId();
					AddObserver(id, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope, m_SDKVariable, m_ObserverCallbackHelper, id,
						new enumLabelModuleObserverType[] { enumLabelModuleObserverType.xpLabelModuleObserver_LabelSpecificChoice }));
				}
			}
			if (m_ItemVariable != "")
			{
				m_ItemVariableId = SDKComponentObserverDesc.GetNextId();
				// Only the item variable's value is watched; each new value refills the list
				// through SetItems.
				AddObserver(m_ItemVariableId, new CWSingleObserver(m_UsedSDKAccessType, m_ItemVariable, m_ObserverCallbackHelper, m_ItemVariableId,
					new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKStdObs_VALUE }));
			}
		}

		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			UpdateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			UpdateLockStatus();
		}
		#endregion

		#region observer updates
		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Updates of the item variable only refill the list; its other attributes are ignored
			// and never touch the selection.
			if (iVariable == m_ItemVariableId)
			{
				if (enObserver == enumSDKStdAttributeObserver.enumSDKStdObs_VALUE)
				{
					SetItems(Convert.ToString(newValue, CultureInfo.InvariantCulture));
				}
				return;
			}
			switch (enObserver)
			{
				case enumSDKStdAttributeObserver.enumSDKStdObs_VALUE:
					// Blocked so that selecting the new device value is not taken for a user edit;
					// a pending choice is dropped first, except in AutoWrite mode where
					// DiscardUnsavedChanges leaves it.
					m_ChangeBlocked = true;
					DiscardUnsavedChanges();
					m_Value = Convert.ToString(newValue, CultureInfo.InvariantCulture);
					SelectValue(m_Value);
					m_ChangeBlocked = false;
					break;
				case enumSDKStdAttributeObserver.enumSDKStdObs_READONLY:
					if (m_UseHandling)
					{
						m_bReadonly = ((int)newValue == 1);
						UpdateLockStatus();
					}
					break;
				case enumSDKStdAttributeObserver.enumSDKStdObs_VALIDITY:
					if (m_UseValidity)
					{
						// Convert.ToBoolean gives true for any nonzero number, so the box is
						// hidden when the validity value is 0 or false.
						Visible = Convert.ToBoolean(newValue);
					}
					break;
				case enumSDKStdAttributeObserver.enumSDKStdObs_STATUS:
					// Blue only while the status is TOBEWRITTEN and ShowToBeWrittenState is on;
					// every other status restores the default colour.
					if (m_ShowToBeWrittenState &&
						(enumSDKObserverStatusType)newValue == enumSDKObserverStatusType.enumSDKObsStat_TOBEWRITTEN)
					{
						ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
					}
					else
					{
						ForeColor = m_DefForeColor;
					}
					break;
			}
		}

		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Updates after disposal are dropped; from another thread BeginInvoke queues
			// DoOnUpdate on the control's thread and returns without waiting.
			if (!IsDisposed)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[] { iVariable, enObserver, newValue });
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}

		private void DoOnLabelUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			// Only the specific choice text refills the list; other label observer types are
			// ignored.
			if (enObserver == enumLabelModuleObserverType.xpLabelModuleObserver_LabelSpecificChoice)
			{
				SetItems(Convert.ToString(newValue, CultureInfo.InvariantCulture));
			}
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if (!IsDisposed)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new DoOnLabelUpdateDelegate(DoOnLabelUpdate), new object[] { iVariable, enObserver, newValue });
				}
				else
				{
					DoOnLabelUpdate(iVariable, enObserver, newValue);
				}
			}
		}
		#endregion

		#region entries
		/// <summary>
		/// Fills the list from "key=text|key=text"; an entry without "=" is its own key. The
		/// current value is selected again afterwards.
		/// </summary>
		private void SetItems(string list)
		{
			// A pending choice stays selected when the list is refilled.
			string current = m_Changed ? GetCurrentKey() : m_Value;
			// Example: "1=On|2=Off|3" gives keys 1, 2, 3 and labels On, Off, 3; for "a=b=c" only
			// the first "=" splits, giving key a and label "b=c"; an empty list leaves no entries.
			ArrayList keys = new ArrayList();
			ArrayList labels = new ArrayList();
			string rest = list;
			while (rest != "")
			{
				string entry = CToolFunctions.NextString(ref rest, "|");
				string label = entry;
				string key = entry.IndexOf('=') >= 0 ? CToolFunctions.NextString(ref label, "=") : entry;
				keys.Add(key);
				labels.Add(label);
			}
			m_ItemDataList = (string[])keys.ToArray(typeof(string));
			m_ItemLabelList = (string[])labels.ToArray(typeof(string));

			// Blocked while the items are replaced, since Clear and SelectValue change the
			// selection and text; the earlier state is restored, not cleared.
			bool blocked = m_ChangeBlocked;
			m_ChangeBlocked = true;
			BeginUpdate();
			Items.Clear();
			for (int i = 0; i < m_ItemDataList.Length; i++)
			{
				Items.Add(GetItemText(i));
			}
			EndUpdate();
			SelectValue(current);
			m_ChangeBlocked = blocked;
		}

		private string GetItemText(int index)
		{
			// With KeyAndText an entry reads "1: On"; an entry whose key equals its label, such as
			// "3", is shown once.
			if (m_ShowEnumItems == enumSDKShowEnumItems.KeyAndText && m_ItemDataList[index] != m_ItemLabelList[index])
			{
				return m_ItemDataList[index] + ": " + m_ItemLabelList[index];
			}
			return m_ItemLabelList[index];
		}

		/// <summary>
		/// Selects the entry with this key; a value that is no key is shown as text where the
		/// style allows it.
		/// </summary>
		private void SelectValue(string value)
		{
			// Ordinal match on the key; the Items.Count check guards against Items and the arrays
			// being out of step.
			int index = Array.IndexOf(m_ItemDataList, value);
			if (index >= 0 && index < Items.Count)
			{
				SelectedIndex = index;
			}
			else if (DropDownStyle != ComboBoxStyle.DropDownList)
			{
				// An editable box shows a value that is no key as its text; a DropDownList cannot,
				// so it shows no selection.
				SelectedIndex = -1;
				Text = value;
			}
			else
			{
				SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Key of the selected entry, or the typed text.
		/// </summary>
		private string GetCurrentKey()
		{
			int index = SelectedIndex;
			if (index >= 0 && index < m_ItemDataList.Length)
			{
				return m_ItemDataList[index];
			}
			return Text;
		}
		#endregion

		#region change handling
		private void SetChanged(bool changed)
		{
			if (m_Changed != changed)
			{
				m_Changed = changed;
				// A pending choice shows in bold; the listeners are told only when the state
				// flips.
				Font = new Font(Font, changed ? FontStyle.Bold : FontStyle.Regular);
				if (OnChanged != null)
				{
					OnChanged(this, m_Changed);
				}
				if (m_VariableWriter != null)
				{
					m_VariableWriter.OnChanged(this, m_Changed);
				}
			}
		}

		/// <summary>
		/// An edit back to the device value is no change.
		/// </summary>
		private void UserChanged()
		{
			if (m_ChangeBlocked || m_VariableWriter == null)
			{
				return;
			}
			// Example: with m_Value "2", picking the entry with key 1 marks the box changed, and
			// picking key 2 again clears the mark.
			SetChanged(GetCurrentKey() != m_Value);
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			if (!m_ChangeBlocked)
			{
				CommitSelection();
			}
		}

		/// <summary>
		/// An entry picked by the user: written at once in AutoWrite mode.
		/// </summary>
		private void CommitSelection()
		{
			UserChanged();
			// Only a real change in AutoWrite mode is written at once; other modes wait for Enter,
			// for leaving the box or for the container.
			if (m_Changed && ControlWriteValueMode == enumWriteValueMode.AutoWrite)
			{
				WriteValue();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Typing counts only in editable styles while no entry is selected; picked entries go
			// through OnSelectionChangeCommitted.
			if (DropDownStyle != ComboBoxStyle.DropDownList && SelectedIndex < 0)
			{
				UserChanged();
			}
			base.OnTextChanged(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			// Leaving the box writes in AutoWrite mode and drops the choice in EnterKeyTrigger
			// mode; in AtDisplayChanging it stays pending for the container.
			switch (ControlWriteValueMode)
			{
				case enumWriteValueMode.AutoWrite:
					WriteValue();
					break;
				case enumWriteValueMode.EnterKeyTrigger:
					DiscardUnsavedChanges();
					break;
			}
			base.OnLeave(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\r':
					UserChanged();
					if (ControlWriteValueMode == enumWriteValueMode.AutoWrite || ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
					{
						WriteValue();
						e.Handled = true;
					}
					break;
				case '\x1B':
					// Escape restores the device value only in EnterKeyTrigger mode; in
					// AtDisplayChanging the choice stays pending.
					if (ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
					{
						DiscardUnsavedChanges();
						e.Handled = true;
					}
					break;
			}
			base.OnKeyPress(e);
		}

		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				enumWriteValueMode mode = m_WriteValueMode;
				if (m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					// UseContainerSetting takes the display manager's DefaultWriteValueMode;
					// before InitializeControl there is none, and AutoWrite is used.
					mode = (m_DisplayManager != null) ? m_DisplayManager.DefaultWriteValueMode : enumWriteValueMode.AutoWrite;
				}
				return mode;
			}
		}

		private void UpdateLockStatus()
		{
			if (m_bReadonly || m_bLocked)
			{
				Enabled = false;
				if (m_ReadonlyBackColor != Color.Empty)
				{
					BackColor = m_ReadonlyBackColor;
				}
			}
			else
			{
				Enabled = true;
				BackColor = m_DefBackColor;
			}
		}
		#endregion

		private void AddObserver(int id, IXPComponent comp)
		{
			string sid = id.ToString();
			m_SdkIdList.Add(sid);
			m_ComponentManager.AddComponent(sid, comp);
		}

		#region properties
		/// <summary>
		/// The variable whose value lists the entries ("key=text|..."), for variables that are no
		/// enums; empty: the choice list of VariableName.
		/// </summary>
		protected string ItemVariableName
		{
			get { return m_ItemVariable; }
			set { m_ItemVariable = value; }
		}

		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get { return m_Scope; }
			set { m_Scope = value; }
		}

		[DefaultValue(enumSDKShowEnumItems.enumSDKShowEnumDescription)]
		public enumSDKShowEnumItems ShowEnumItems
		{
			get { return m_ShowEnumItems; }
			set
			{
				if (m_ShowEnumItems != value)
				{
					m_ShowEnumItems = value;
					// The list is rebuilt from the arrays so the entry texts follow the new style;
					// a key equal to its label becomes "3=3", which parses back unchanged.
					SetItems(BuildItemList());
				}
			}
		}

		private string BuildItemList()
		{
			string list = "";
			for (int i = 0; i < m_ItemDataList.Length; i++)
			{
				list += (i > 0 ? "|" : "") + m_ItemDataList[i] + "=" + m_ItemLabelList[i];
			}
			return list;
		}

		/// <summary>
		/// Back colour while the box is read-only; Empty keeps the colour.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public Color ReadOnlyBackColor
		{
			get { return m_ReadonlyBackColor; }
			set { m_ReadonlyBackColor = value; }
		}
		#endregion

		#region IBaseVariable
		[DefaultValue(true)]
		public bool UseHandling
		{
			get { return m_UseHandling; }
			set { m_UseHandling = value; }
		}

		[DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			get { return m_bReadonly ? enumHandling.ReadOnly : enumHandling.ReadWrite; }
			set
			{
				m_bReadonly = (value == enumHandling.ReadOnly);
				UpdateLockStatus();
			}
		}

		public event DelegateOnChanged OnChanged;

		public bool ValidateVariable()
		{
			return false;
		}

		[DefaultValue("")]
		public string VariableName
		{
			get { return m_SDKVariable; }
			set { m_SDKVariable = value; }
		}

		[DefaultValue(SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_System)]
		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			get { return m_SDKAccessType; }
			set
			{
				m_SDKAccessType = value;
				m_UsedSDKAccessType = value;
			}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get { return m_WriteValueMode; }
			set { m_WriteValueMode = value; }
		}

		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get { return m_ShowToBeWrittenState; }
			set { m_ShowToBeWrittenState = value; }
		}

		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get { return enumSDKLabelUsage.Text; }
			set { }
		}

		/// <summary>
		/// Writes the key of the chosen entry (or the typed text) when it differs from the device
		/// value. Nothing to write counts as success.
		/// </summary>
		public bool WriteValue()
		{
			bool result = true;
			// The menu name comes from the display manager, or is empty without one; the changed
			// flag is cleared whatever WriteVariable returns, and its result is passed on.
			if (m_Changed && m_VariableWriter != null)
			{
				string menu = (m_DisplayManager != null) ? m_DisplayManager.WriteMenuName : "";
				result = m_VariableWriter.WriteVariable(m_UsedSDKAccessType, menu, m_SDKVariable, GetCurrentKey());
				SetChanged(false);
			}
			return result;
		}

		[DefaultValue(true)]
		public bool UseValidity
		{
			get { return m_UseValidity; }
			set { m_UseValidity = value; }
		}

		/// <summary>
		/// Selects the device value again; in AutoWrite mode there is nothing pending to drop.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			bool result = false;
			// In AutoWrite mode choices are written at once, so nothing is treated as pending.
			if (m_Changed && ControlWriteValueMode != enumWriteValueMode.AutoWrite)
			{
				bool blocked = m_ChangeBlocked;
				m_ChangeBlocked = true;
				// The device value is selected again with change tracking blocked, then the flag
				// and the bold font are cleared.
				SelectValue(m_Value);
				m_ChangeBlocked = blocked;
				SetChanged(false);
				result = true;
			}
			return result;
		}

		public bool GetValue(ref object value)
		{
			value = GetCurrentKey();
			return true;
		}

		public bool SetValue(object value)
		{
			// Unlike a VALUE update, a pending choice is not dropped and m_Changed is left as it
			// is; only the shown selection follows the new value.
			m_Value = Convert.ToString(value, CultureInfo.InvariantCulture);
			bool blocked = m_ChangeBlocked;
			m_ChangeBlocked = true;
			SelectValue(m_Value);
			m_ChangeBlocked = blocked;
			return true;
		}
		#endregion

		#region IBaseHelp
		public string HelpContextId
		{
			get { return m_HelpContextId; }
			set { m_HelpContextId = value; }
		}

		[DefaultValue(null)]
		public string HelpAnchor
		{
			get { return m_HelpAnchor; }
			set { m_HelpAnchor = value; }
		}
		#endregion
	}
}
