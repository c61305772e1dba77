using System;
using CWGenericSDKModule;
using SDKTYPELIBLib;

namespace SELBERO.BaseUI.Classes
{
	/// <summary>
	/// Receives the attribute updates of a control's observers.
	/// </summary>
	public delegate void OnObserverUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);

	/// <summary>
	/// Receives the label updates of a control's label module observers.
	/// </summary>
	public delegate void OnLabelObserverUpdateDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue);

	/// <summary>
	/// The callback object a control hands to its observers. It forwards every update to the
	/// control's delegates, on the thread the update arrives on; once disposed it forwards nothing.
	/// </summary>
	public class ObserverCallbackHelper : IXPObserverCallback, IXPLabelModuleObserverCallback, IDisposable
	{
		private OnObserverUpdateDelegate m_OnObserverUpdate;
		private OnLabelObserverUpdateDelegate m_OnLabelObserverUpdate;

		public ObserverCallbackHelper(OnObserverUpdateDelegate onobserverupdate)
			: this(onobserverupdate, null)
		{
		}

		public ObserverCallbackHelper(OnObserverUpdateDelegate onobserverupdate, OnLabelObserverUpdateDelegate onlabelobserverupdate)
		{
			m_OnObserverUpdate = onobserverupdate;
			m_OnLabelObserverUpdate = onlabelobserverupdate;
		}

		public void Dispose()
		{
			m_OnObserverUpdate = null;
			m_OnLabelObserverUpdate = null;
		}

		void IXPObserverCallback.OnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			OnObserverUpdateDelegate handler = m_OnObserverUpdate;
			if (handler != null)
			{
				handler(iVariable, enObserver, newValue);
			}
		}

		void IXPLabelModuleObserverCallback.OnUpdate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue)
		{
			OnLabelObserverUpdateDelegate handler = m_OnLabelObserverUpdate;
			if (handler != null)
			{
				handler(iVariable, enObserver, newValue);
			}
		}
	}
}
