// Stand-in for the CW generic SDK module library (namespace CWGenericSDKModule): the observer of
// the texts of one variable. The label is the resource label of the variable; the choice list
// names each enum entry of the variable with its resource text, as "value=text|value=text". The
// entries are the variable's currently valid enum items when the SDK reports them, else the
// entries the resources name. Both are sent when connected and again on a language change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using CWGenericBase;
using SDKTYPELIBLib;

namespace CWGenericSDKModule
{
	public class CWLabelModuleObserver : IXPComponent, ISDKObserverCallback
	{
		/// <summary>
		/// Entries probed when neither the SDK nor the resources list the enum items.
		/// </summary>
		private const int CMAX_PROBED_ENUMITEM = 255;

		private readonly enumSDKAccessType m_AccessType;
		private readonly string m_Scope;
		private readonly string m_Variable;
		private readonly IXPLabelModuleObserverCallback m_Callback;
		private readonly int m_Id;
		private readonly enumLabelModuleObserverType[] m_Types;
		private ISDKManager m_SDKManager;
		private ISDKObserver m_ValidItemsObserver;
		private int m_ValidItemsHandle;
		private int[] m_ValidItems;

		public CWLabelModuleObserver(enumSDKAccessType accesstype, string scope, string variable, IXPLabelModuleObserverCallback callback, int id, params enumLabelModuleObserverType[] types)
		{
			m_AccessType = accesstype;
			m_Scope = scope;
			m_Variable = variable;
			m_Callback = callback;
			m_Id = id;
			m_Types = types ?? new enumLabelModuleObserverType[0];
		}

		public int Id
		{
			get { return m_Id; }
		}

		public void Connect(ISDKManager sdkmanager)
		{
			if (m_SDKManager != null || sdkmanager == null)
				return;
			m_SDKManager = sdkmanager;
			if (Array.IndexOf(m_Types, enumLabelModuleObserverType.CW_LABEL_OBSERVER_ENUMDATA) >= 0)
			{
				// The valid items arrive at once when enabled; that sends the choice list.
				ISDKDDObjectID objectid = sdkmanager.GetObjectID(m_AccessType, m_Variable);
				ISDKObjectObserver objectobserver = objectid != null ? sdkmanager.GetObjectObserver(objectid) : null;
				m_ValidItemsObserver = objectobserver != null ? objectobserver.GetStdAttributeObserver(enumSDKStdAttributeObserver.SDK_ATTROBS_VALIDENUMITEMS) : null;
				if (m_ValidItemsObserver != null)
				{
					m_ValidItemsHandle = m_ValidItemsObserver.Attach(0, this);
					m_ValidItemsObserver.Enable(m_ValidItemsHandle);
				}
			}
			SendLabels(m_ValidItemsObserver == null);
		}

		public void Disconnect()
		{
			if (m_ValidItemsObserver != null)
			{
				m_ValidItemsObserver.Disable(m_ValidItemsHandle);
				m_ValidItemsObserver.Detach(m_ValidItemsHandle);
				m_ValidItemsObserver = null;
			}
			m_SDKManager = null;
		}

		public void OnLanguageChange()
		{
			if (m_SDKManager != null)
				SendLabels(true);
		}

		void ISDKObserverCallback.Update(int hCallback, object value)
		{
			m_ValidItems = value as int[];
			if (m_SDKManager != null)
				SendChoices();
		}

		private void SendLabels(bool withchoices)
		{
			foreach (enumLabelModuleObserverType type in m_Types)
			{
				if (type == enumLabelModuleObserverType.CW_LABEL_OBSERVER_INFOS)
				{
					string label = GetLabel();
					if (!string.IsNullOrEmpty(label) && m_Callback != null)
						m_Callback.OnUpdate(m_Id, type, label);
				}
			}
			if (withchoices)
				SendChoices();
		}

		private void SendChoices()
		{
			if (m_Callback == null || Array.IndexOf(m_Types, enumLabelModuleObserverType.CW_LABEL_OBSERVER_ENUMDATA) < 0)
				return;
			m_Callback.OnUpdate(m_Id, enumLabelModuleObserverType.CW_LABEL_OBSERVER_ENUMDATA, GetChoiceList());
		}

		private string GetLabel()
		{
			IPacResource resource = m_SDKManager as IPacResource;
			return resource != null ? resource.GetResourceLabel(m_Scope, m_Variable) : "";
		}

		private string GetChoiceList()
		{
			IPacResource resource = m_SDKManager as IPacResource;
			StringBuilder list = new StringBuilder();
			if (resource == null)
				return "";
			int[] items = m_ValidItems ?? resource.GetEnumItems(m_Variable);
			if (items == null)
			{
				List<int> named = new List<int>();
				for (int i = 0; i <= CMAX_PROBED_ENUMITEM; i++)
				{
					if (resource.GetResourceEnumItem(m_Scope, m_Variable, i) != null)
						named.Add(i);
				}
				items = named.ToArray();
			}
			foreach (int item in items)
			{
				string text = resource.GetResourceEnumItem(m_Scope, m_Variable, item) ?? item.ToString(CultureInfo.InvariantCulture);
				if (list.Length > 0)
					list.Append('|');
				list.Append(item.ToString(CultureInfo.InvariantCulture)).Append('=').Append(text);
			}
			return list.ToString();
		}
	}
}
