using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.Classes;

namespace SELBERO.PF.BaseUi.UI.Controls
{
	/// <summary>
	/// The tree that selects the displays of a container. Each entry of level 0 is a tree button;
	/// the entries of a deeper level belong to the entry above them and are shown by the
	/// container as its tabs. Selecting a button asks the container to show the entry's display.
	/// The captions are the labels of the entries' variables; an entry whose compared variables
	/// differ between the data set and the device gets the "different state" icon.
	/// </summary>
	[ComVisible(false)]
	public class ctrlTreeControl : BaseControl, IXPObserverCallback, IXPLabelModuleObserverCallback
	{
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
		private delegate void DoOnLabelUpdateDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);

		/// <summary>
		/// One compared variable of an entry: its value in the data set and on the device.
		/// </summary>
		private class DifferenceValue
		{
			public clsDisplayItem Item;
			public object OfflineValue;
			public object OnlineValue;
		}

		private const int CBUTTON_HEIGHT = 37;

		private List<clsDisplayItem> m_Items = new List<clsDisplayItem>();
		private Dictionary<clsDisplayItem, ctrlTreeButton> m_Buttons = new Dictionary<clsDisplayItem, ctrlTreeButton>();
		private Dictionary<int, clsDisplayItem> m_LabelIds = new Dictionary<int, clsDisplayItem>();
		private Dictionary<int, DifferenceValue> m_OfflineIds = new Dictionary<int, DifferenceValue>();
		private Dictionary<int, DifferenceValue> m_OnlineIds = new Dictionary<int, DifferenceValue>();
		private List<string> m_ComponentIds = new List<string>();
		private bool m_SupportDifferentStateIcon = true;
		private bool m_SelectBlocked = false;

		/// <summary>
		/// Raised with the entry as sender when its caption or state changed.
		/// </summary>
		public event EventHandler LabelUpdate;

		public ctrlTreeControl()
		{
			this.AutoScroll = true;
			this.Name = "ctrlTreeControl";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && ComponentManager != null)
			{
				foreach (string id in m_ComponentIds)
				{
					ComponentManager.RemoveComponent(id);
				}
				m_ComponentIds.Clear();
			}
			base.Dispose(disposing);
		}

		#region properties
		[DefaultValue(true)]
		public bool SupportDifferentStateIcon
		{
			get { return m_SupportDifferentStateIcon; }
			set
			{
				m_SupportDifferentStateIcon = value;
				foreach (ctrlTreeButton button in m_Buttons.Values)
				{
					button.SupportDifferentStateIcon = value;
				}
			}
		}
		#endregion

		#region entries
		/// <summary>
		/// Adds an entry. Level 0 gets a tree button; a deeper level becomes a child of the last
		/// entry of the level above.
		/// </summary>
		public void Add(string variablename, int nodelevel, string displayname, string[] differenceobservevaluelist)
		{
			clsDisplayItem item = new clsDisplayItem(variablename, nodelevel, displayname, differenceobservevaluelist);
			clsDisplayItem parent = (nodelevel > 0) ? FindLastItem(m_Items, nodelevel - 1) : null;
			if (parent != null)
			{
				parent.ChildList.Add(item);
			}
			else
			{
				m_Items.Add(item);
				AddButton(item);
			}
			if (ComponentManager != null)
			{
				RegisterObservers(item);
			}
		}

		private static clsDisplayItem FindLastItem(List<clsDisplayItem> items, int nodelevel)
		{
			if (items.Count == 0)
			{
				return null;
			}
			clsDisplayItem last = items[items.Count - 1];
			if (last.NodeLevel == nodelevel)
			{
				return last;
			}
			return FindLastItem(last.ChildList, nodelevel) ?? last;
		}

		private void AddButton(clsDisplayItem item)
		{
			ctrlTreeButton button = new ctrlTreeButton();
			button.VariableName = item.VariableName;
			button.Font = this.Font;
			button.SupportDifferentStateIcon = m_SupportDifferentStateIcon;
			button.Location = new Point(0, m_Buttons.Count * CBUTTON_HEIGHT);
			button.Size = new Size(ClientSize.Width, CBUTTON_HEIGHT);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			button.TabIndex = m_Buttons.Count;
			button.Tag = item;
			button.CheckChanged += new EventHandler<EventArgs>(Button_CheckChanged);
			m_Buttons.Add(item, button);
			Controls.Add(button);
			if (ComponentManager != null)
			{
				((IBaseVariableManager)button).InitializeControl(ComponentManager, DisplayManager);
			}
		}

		/// <summary>
		/// The entry of level 0 that shows the display, itself or through one of its children.
		/// </summary>
		public clsDisplayItem GetBaseItem(string displayname)
		{
			foreach (clsDisplayItem item in m_Items)
			{
				if (item.DisplayName == displayname)
				{
					return item;
				}
			}
			foreach (clsDisplayItem item in m_Items)
			{
				if (FindItem(item.ChildList, displayname) != null)
				{
					return item;
				}
			}
			return null;
		}

		private static clsDisplayItem FindItem(List<clsDisplayItem> items, string displayname)
		{
			foreach (clsDisplayItem item in items)
			{
				if (item.DisplayName == displayname)
				{
					return item;
				}
				clsDisplayItem found = FindItem(item.ChildList, displayname);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks the button of the display's entry without asking the container again.
		/// </summary>
		public void SetSelectedDisplay(string displayname)
		{
			clsDisplayItem item = GetBaseItem(displayname);
			ctrlTreeButton button;
			if (item != null && m_Buttons.TryGetValue(item, out button))
			{
				m_SelectBlocked = true;
				button.Checked = true;
				m_SelectBlocked = false;
			}
		}

		/// <summary>
		/// Marks the display's entry as holding unwritten edits: its button caption is bold.
		/// </summary>
		public void SetChangeSign(string displayname, bool changeflag)
		{
			clsDisplayItem item = FindItem(m_Items, displayname);
			if (item == null)
			{
				return;
			}
			item.Changed = changeflag;
			clsDisplayItem baseitem = GetBaseItem(displayname);
			ctrlTreeButton button;
			if (baseitem != null && m_Buttons.TryGetValue(baseitem, out button))
			{
				button.Font = new Font(this.Font, (baseitem.Changed || HasChangedChild(baseitem)) ? FontStyle.Bold : FontStyle.Regular);
				button.Invalidate();
			}
			OnLabelUpdate(item);
		}

		private static bool HasChangedChild(clsDisplayItem item)
		{
			foreach (clsDisplayItem child in item.ChildList)
			{
				if (child.Changed || HasChangedChild(child))
				{
					return true;
				}
			}
			return false;
		}

		private void Button_CheckChanged(object sender, EventArgs e)
		{
			ctrlTreeButton button = (ctrlTreeButton)sender;
			if (!button.Checked || m_SelectBlocked)
			{
				return;
			}
			clsDisplayItem item = (clsDisplayItem)button.Tag;
			FDTBaseContainerControl container = null;
			for (Control ctrl = Parent; container == null && ctrl != null; ctrl = ctrl.Parent)
			{
				container = ctrl as FDTBaseContainerControl;
			}
			if (container != null)
			{
				// The button's CheckChanged comes before its check is shown; the container is
				// asked afterwards, so a veto can put the selection back on the shown entry.
				BeginInvokeOrRun(delegate { container.ShowDisplay(item.DisplayName); });
			}
		}

		private void BeginInvokeOrRun(MethodInvoker method)
		{
			if (IsHandleCreated)
			{
				BeginInvoke(method);
			}
			else
			{
				method();
			}
		}

		private void OnLabelUpdate(clsDisplayItem item)
		{
			if (LabelUpdate != null)
			{
				LabelUpdate(item, EventArgs.Empty);
			}
		}
		#endregion

		#region observers
		protected override void OnInitialised()
		{
			base.OnInitialised();
			foreach (ctrlTreeButton button in m_Buttons.Values)
			{
				((IBaseVariableManager)button).InitializeControl(ComponentManager, DisplayManager);
			}
			foreach (clsDisplayItem item in m_Items)
			{
				RegisterObservers(item);
			}
		}

		private void RegisterObservers(clsDisplayItem item)
		{
			int labelid = SDKComponentObserverDesc.GetNextId();
			m_LabelIds[labelid] = item;
			AddComponent(labelid, new CWLabelModuleObserver(enumSDKAccessType.enumSDKOffline, "GLOBAL", item.VariableName, this, labelid,
				new enumLabelModuleObserverType[] { enumLabelModuleObserverType.LABELS }));
			foreach (string variable in item.DifferenceVariables)
			{
				DifferenceValue difference = new DifferenceValue();
				difference.Item = item;
				int offlineid = SDKComponentObserverDesc.GetNextId();
				m_OfflineIds[offlineid] = difference;
				AddComponent(offlineid, new CWSingleObserver(enumSDKAccessType.enumSDKOffline, variable, this, offlineid,
					new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKValue }));
				int onlineid = SDKComponentObserverDesc.GetNextId();
				m_OnlineIds[onlineid] = difference;
				AddComponent(onlineid, new CWSingleObserver(enumSDKAccessType.enumSDKOnline, variable, this, onlineid,
					new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.enumSDKValue }));
			}
			foreach (clsDisplayItem child in item.ChildList)
			{
				RegisterObservers(child);
			}
		}

		private void AddComponent(int id, IXPComponent component)
		{
			m_ComponentIds.Add(id.ToString());
			ComponentManager.AddComponent(id.ToString(), component);
		}

		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			DifferenceValue difference;
			if (m_OfflineIds.TryGetValue(iVariable, out difference))
			{
				difference.OfflineValue = newValue;
			}
			else if (m_OnlineIds.TryGetValue(iVariable, out difference))
			{
				difference.OnlineValue = newValue;
			}
			else
			{
				return;
			}
			UpdateDifferentState(difference.Item);
		}

		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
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
			clsDisplayItem item;
			if (m_LabelIds.TryGetValue(iVariable, out item))
			{
				item.Caption = newValue.ToString();
				OnLabelUpdate(item);
			}
		}

		void IXPLabelModuleObserverCallback.OnUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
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

		protected override void OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
			base.OnConnectionStatusChange(iStatus);
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(UpdateAllDifferentStates));
			}
			else
			{
				UpdateAllDifferentStates();
			}
		}

		private void UpdateAllDifferentStates()
		{
			List<clsDisplayItem> items = new List<clsDisplayItem>();
			foreach (DifferenceValue difference in m_OfflineIds.Values)
			{
				if (!items.Contains(difference.Item))
				{
					items.Add(difference.Item);
				}
			}
			foreach (clsDisplayItem item in items)
			{
				UpdateDifferentState(item);
			}
		}

		/// <summary>
		/// Different while online and a compared variable's values differ as text; a value not
		/// yet reported counts as equal.
		/// </summary>
		private void UpdateDifferentState(clsDisplayItem item)
		{
			bool different = false;
			if (ConnectionStatus == enumSDKConnectionState.SDK_CS_ONLINE)
			{
				foreach (DifferenceValue difference in m_OfflineIds.Values)
				{
					if (difference.Item == item && difference.OfflineValue != null && difference.OnlineValue != null &&
						difference.OfflineValue.ToString() != difference.OnlineValue.ToString())
					{
						different = true;
						break;
					}
				}
			}
			if (item.DifferentState != different)
			{
				item.DifferentState = different;
				ctrlTreeButton button;
				if (m_Buttons.TryGetValue(item, out button))
				{
					button.DifferentStateVisible = different;
				}
				OnLabelUpdate(item);
			}
		}
		#endregion
	}
}
