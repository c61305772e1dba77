// Stand-in for the CW generic SDK module library (namespace CWGenericSDKModule): the observer of
// single attributes (value, unit, status, validity, handling, ...) of one variable. It attaches
// to the SDK manager's object observer of the variable and passes every update on to its
// callback under the observer's id and the attribute name the caller asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using SDKTYPELIBLib;

namespace CWGenericSDKModule
{
	public class CWSingleObserver : IXPComponent
	{
		/// <summary>
		/// One attached SDK attribute observer; also the callback the SDK calls.
		/// </summary>
		private class Attachment : ISDKObserverCallback
		{
			public CWSingleObserver Owner;
			public ISDKObserver Observer;
			public int Handle;
			public enumSDKStdAttributeObserver Requested;
			public enumSDKStdAttributeObserver SDKAttribute;

			public void Update(int hCallback, object value)
			{
				Owner.OnAttributeUpdate(this, value);
			}
		}

		private readonly enumSDKAccessType m_AccessType;
		private readonly string m_Variable;
		private readonly IXPObserverCallback m_Callback;
		private readonly int m_Id;
		private readonly enumSDKStdAttributeObserver[] m_Attributes;
		private readonly List<Attachment> m_Attachments = new List<Attachment>();
		private bool m_Connected;

		public CWSingleObserver(enumSDKAccessType accesstype, string variable, IXPObserverCallback callback, int id, params enumSDKStdAttributeObserver[] attributes)
		{
			m_AccessType = accesstype;
			m_Variable = variable;
			m_Callback = callback;
			m_Id = id;
			m_Attributes = attributes ?? new enumSDKStdAttributeObserver[0];
		}

		public int Id
		{
			get { return m_Id; }
		}

		/// <summary>
		/// Looks the variable up and attaches to each requested attribute the SDK observes; each
		/// attribute reports its current value at once. An unknown variable observes nothing.
		/// </summary>
		public void Connect(ISDKManager sdkmanager)
		{
			if (m_Connected || sdkmanager == null)
				return;
			m_Connected = true;
			ISDKDDObjectID objectid = sdkmanager.GetObjectID(m_AccessType, m_Variable);
			if (objectid == null)
				return;
			ISDKObjectObserver objectobserver = sdkmanager.GetObjectObserver(objectid);
			if (objectobserver == null)
				return;
			for (int i = 0; i < m_Attributes.Length; i++)
			{
				enumSDKStdAttributeObserver sdkattribute;
				if (!GetSDKAttribute(m_Attributes[i], out sdkattribute))
					continue;
				ISDKObserver observer = objectobserver.GetStdAttributeObserver(sdkattribute);
				if (observer == null)
					continue;
				Attachment attachment = new Attachment();
				attachment.Owner = this;
				attachment.Observer = observer;
				attachment.Requested = m_Attributes[i];
				attachment.SDKAttribute = sdkattribute;
				lock (m_Attachments)
				{
					m_Attachments.Add(attachment);
				}
				attachment.Handle = observer.Attach(i, attachment);
				observer.Enable(attachment.Handle);
			}
		}

		public void Disconnect()
		{
			List<Attachment> attachments;
			lock (m_Attachments)
			{
				attachments = new List<Attachment>(m_Attachments);
				m_Attachments.Clear();
			}
			foreach (Attachment attachment in attachments)
			{
				attachment.Owner = null;
				attachment.Observer.Disable(attachment.Handle);
				attachment.Observer.Detach(attachment.Handle);
			}
			m_Connected = false;
		}

		public void OnLanguageChange()
		{
		}

		private void OnAttributeUpdate(Attachment attachment, object value)
		{
			if (m_Callback == null || attachment.Owner == null)
				return;
			m_Callback.OnUpdate(m_Id, attachment.Requested, Convert(attachment, value));
		}

		/// <summary>
		/// Validity as bool, handling as int (1: read-only), status as enumSDKObserverStatusType,
		/// a display value as text; every other attribute as it comes.
		/// </summary>
		private static object Convert(Attachment attachment, object value)
		{
			if (attachment.Requested == enumSDKStdAttributeObserver.AttrDisplayValue)
				return System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
			switch (attachment.SDKAttribute)
			{
				case enumSDKStdAttributeObserver.SDK_ATTROBS_VALIDITY:
					return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
				case enumSDKStdAttributeObserver.SDK_ATTROBS_HANDLING:
					return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
				case enumSDKStdAttributeObserver.SDK_ATTROBS_STATUS:
					return (enumSDKObserverStatusType)System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
			}
			return value;
		}

		/// <summary>
		/// The SDK attribute observer behind a requested attribute; false for attributes the SDK
		/// does not observe (labels come from the label module observer).
		/// </summary>
		private static bool GetSDKAttribute(enumSDKStdAttributeObserver requested, out enumSDKStdAttributeObserver sdkattribute)
		{
			sdkattribute = requested;
			if (requested == enumSDKStdAttributeObserver.AttrDisplayValue)
			{
				sdkattribute = enumSDKStdAttributeObserver.SDK_ATTROBS_VALUE;
				return true;
			}
			return (int)requested >= (int)enumSDKStdAttributeObserver.SDK_ATTROBS_VALUE &&
				(int)requested <= (int)enumSDKStdAttributeObserver.SDK_ATTROBS_Custom01;
		}
	}
}
