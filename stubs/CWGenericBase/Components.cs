// Stand-in for the CW generic base library (namespace CWGenericBase): the component interfaces
// a DTM's plug-in components implement, and the DTM's list of components.
using System;
using System.Collections.Generic;
using CWBASEINTERFACESLib;

namespace CWGenericBase
{
	/// <summary>
	/// A component plugged into a DTM (not System.ComponentModel.IComponent).
	/// </summary>
	public interface IComponent
	{
		void InitializeComponent(CWBaseDTM DTMModule, CWBaseComm CommModule, CWBaseBusinessObject BOModule, CWTracer Tracer);
		void ReleaseComponent();
	}

	/// <summary>
	/// A component that provides functions and the user-interface modules behind them.
	/// </summary>
	public interface ICompModuleProvider
	{
		void GetFunctions(ref FunctionInfo FuncInfo);
		bool IsHandlingFunction(int functionId);
		string GetOuterProgID(int functionId);
		string GetOuterGuid(int functionId);
		string GetInnerProgID(int functionId);
		bool IsHandlingControl(object ctrlInner);
		bool StartActiveXModule(string strModuleProgId, int functionId, string invokeId, object ctrlInner);
		bool CloseActiveXModule(int functionId, string strInvokeId);
		bool StartModule(string strModuleName, string strModuleProgID, string strInitString, long lFlags);
	}

	public interface ICompModuleProvider2
	{
		bool StartModule(string strModuleName, Type moduletype, string strInitString, long lFlags);
	}

	/// <summary>
	/// A component that provides labels, descriptions, enum texts and menus.
	/// </summary>
	public interface IPacResource
	{
		string GetResourceLabel(string strScope, string strVariableName);
		string GetResourceDescription(string strScope, string strVariableName);
		string GetResourceEnumItem(string strScope, string strVariableName, int iIndex);
		string[] GetRootMenus(string strScope);
		string[,] GetMenuElements(string strScope, string strMenuName);
		int[] GetEnumItems(string strObjectName);
	}

	/// <summary>
	/// The DTM's components by name. Also the DTM's GUI connector: the frame's user-interface
	/// container reaches the DTM through it.
	/// </summary>
	public class CWComponents : ICWGUIConnector, ICWGUIConnector2
	{
		private readonly CWBaseDTM m_DTMModule;
		private readonly Dictionary<string, IComponent> m_Components = new Dictionary<string, IComponent>();
		private readonly Dictionary<string, string> m_Invokes = new Dictionary<string, string>();

		public CWComponents(CWBaseDTM DTMModule)
		{
			m_DTMModule = DTMModule;
		}

		/// <summary>
		/// Registers a component under a name and initializes it with the DTM's modules.
		/// </summary>
		public void AddComponent(string name, IComponent component)
		{
			m_Components[name] = component;
			component.InitializeComponent(m_DTMModule, m_DTMModule.CommModule, m_DTMModule.BOModule, m_DTMModule.Tracer);
		}

		public IComponent GetComponent(string name)
		{
			IComponent component;
			m_Components.TryGetValue(name, out component);
			return component;
		}

		public IEnumerable<IComponent> Items
		{
			get { return m_Components.Values; }
		}

		/// <summary>
		/// Releases every component and forgets them.
		/// </summary>
		public void ReleaseComponents()
		{
			foreach (IComponent component in m_Components.Values)
				component.ReleaseComponent();
			m_Components.Clear();
		}

		#region ICWGUIConnector
		/// <summary>
		/// Remembers the function call of a user interface the frame is about to open.
		/// </summary>
		public bool OnInit(string strInvokeId, string strFunctionCall)
		{
			m_Invokes[strInvokeId] = strFunctionCall;
			return true;
		}

		/// <summary>
		/// No component supplies inner controls by GUID here.
		/// </summary>
		public string GetInnerControlGUID(string strInvokeId, string strFunctionCall)
		{
			return string.Empty;
		}

		/// <summary>
		/// The frame has created the user interface control of a function (the call given to
		/// OnInit): the component that handles such a control starts it as the function's module.
		/// </summary>
		public void OnInnerControlCreated(string strInvokeId, object oInner)
		{
			int functionId = GetFunctionId(strInvokeId);
			if (functionId < 0)
				return;
			foreach (IComponent component in m_Components.Values)
			{
				ICompModuleProvider provider = component as ICompModuleProvider;
				if (provider != null && provider.IsHandlingControl(oInner))
				{
					provider.StartActiveXModule(provider.GetInnerProgID(functionId), functionId, strInvokeId, oInner);
					return;
				}
			}
		}

		/// <summary>
		/// The frame closes the user interface: its module is closed and the call forgotten.
		/// </summary>
		public bool OnPrepareToRelease(string strInvokeId)
		{
			int functionId = GetFunctionId(strInvokeId);
			if (functionId >= 0)
			{
				foreach (IComponent component in m_Components.Values)
				{
					ICompModuleProvider provider = component as ICompModuleProvider;
					if (provider != null)
						provider.CloseActiveXModule(functionId, strInvokeId);
				}
			}
			return m_Invokes.Remove(strInvokeId);
		}

		/// <summary>
		/// The functionId of the call remembered for an invoke id, or -1.
		/// </summary>
		private int GetFunctionId(string strInvokeId)
		{
			string functionCall;
			int functionId;
			if (strInvokeId == null || !m_Invokes.TryGetValue(strInvokeId, out functionCall))
				return -1;
			System.Xml.XmlNode node = new XmlSeeker(functionCall ?? "").SelectSingleNode("//@*[local-name()='functionId']");
			if (node != null && int.TryParse(node.Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out functionId))
				return functionId;
			return -1;
		}

		public void OnError(string strInvokeId, string strMessage)
		{
			if (m_DTMModule.Tracer != null)
				m_DTMModule.Tracer.Error(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, strInvokeId + ": " + strMessage);
		}

		public void SetGuiInformer(string strInvokeId, ICWGUIInformer pInformer)
		{
		}
		#endregion
	}
}
