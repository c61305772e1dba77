// Stand-in for the CW generic SDK module library (namespace CWGenericSDKModule): the component
// manager of a user interface, which connects its observers to the SDK manager.
using System.Collections.Generic;
using SDKTYPELIBLib;

namespace CWGenericSDKModule
{
	public class CWComponentManager : IXPComponentManager
	{
		private readonly Dictionary<string, IXPComponent> m_Components = new Dictionary<string, IXPComponent>();
		private ISDKManager m_SDKManager;
		private bool m_UseLabelModule;

		public CWComponentManager(ISDKManager sdkmanager) : this(sdkmanager, true)
		{
		}

		/// <summary>
		/// Without the label module, label module observers are kept but not connected.
		/// </summary>
		public CWComponentManager(ISDKManager sdkmanager, bool uselabelmodule)
		{
			m_SDKManager = sdkmanager;
			m_UseLabelModule = uselabelmodule;
		}

		public ISDKManager SDKManager
		{
			get { return m_SDKManager; }
		}

		/// <summary>
		/// Connects the component to the SDK manager; a component already under the key is
		/// removed first.
		/// </summary>
		public void AddComponent(string key, IXPComponent component)
		{
			RemoveComponent(key);
			if (component == null)
				return;
			lock (m_Components)
			{
				m_Components[key] = component;
			}
			if (m_SDKManager != null && (m_UseLabelModule || !(component is CWLabelModuleObserver)))
				component.Connect(m_SDKManager);
		}

		public void RemoveComponent(string key)
		{
			IXPComponent component = null;
			lock (m_Components)
			{
				if (key != null && m_Components.TryGetValue(key, out component))
					m_Components.Remove(key);
			}
			if (component != null)
				component.Disconnect();
		}

		/// <summary>
		/// Every component fetches its texts again.
		/// </summary>
		public void OnLanguageChange()
		{
			foreach (IXPComponent component in Snapshot())
				component.OnLanguageChange();
		}

		/// <summary>
		/// Disconnects and forgets every component.
		/// </summary>
		public void RemoveAll()
		{
			List<IXPComponent> components = Snapshot();
			lock (m_Components)
			{
				m_Components.Clear();
			}
			foreach (IXPComponent component in components)
				component.Disconnect();
		}

		private List<IXPComponent> Snapshot()
		{
			lock (m_Components)
			{
				return new List<IXPComponent>(m_Components.Values);
			}
		}
	}
}
