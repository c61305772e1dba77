/*
 * Base channel that connects the DTM's GUI connector to SDK inner controls and tells the SDK
 * manager when a channel value changes. Each ICWGUIConnector and ICWGUIConnector2 call is
 * forwarded to DTMModule.Components, with a trace instead when no connector is available.
 * OnInnerControlCreated also wraps an ISDKModule control in a FENNORIXChannelProxy before
 * forwarding it. Successful value writes and explicit ShowObject calls go to m_XPManager when it
 * is set, with CONFIGSET mapped to LOCALADJUST and every other data set to MANUALADJUST.
 */
using System;

using CWGenericBase;
using CWBaseDefinitions;
using SDKTYPELIBLib;
using CWBASEINTERFACESLib;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Description of FSSDKGUIChannel.
	/// </summary>
	public abstract class FSSDKGUIChannel : CWCustomChannel, ICWGUIConnector, ICWGUIConnector2
	{
		/// <summary>
		/// SDK manager notified by WriteValue and ShowObject; each use checks it for null first.
		/// </summary>
		private FENNORIXManager m_XPManager;
		/// <summary>
		/// Proxy for the most recent ISDKModule inner control; Dispose releases its components.
		/// </summary>
		private FENNORIXChannelProxy _SDKChannelProxy;

		#region .Ctor
		public FSSDKGUIChannel(string ChannelName, CWBaseDTM DTMModule, CWBaseComm CommModule, CWBaseBusinessObject BOModule, bool bAsyncMode, params string[] SupportedProtocols): 
			base(ChannelName, DTMModule, CommModule, BOModule, bAsyncMode, SupportedProtocols)
		{}

		public FSSDKGUIChannel(string ChannelName, CWBaseDTM DTMModule, CWBaseComm CommModule, CWBaseBusinessObject BOModule, bool bAsyncMode):
			base(ChannelName, DTMModule, CommModule, BOModule, bAsyncMode)
		{}
		#endregion

		/// <summary>
		/// Passing true to Obsolete makes any call to OnRelease a compile error, so cleanup belongs
		/// in Dispose.
		/// </summary>
		[Obsolete("That function is not supported any longer. Override Dispose function instead.",true)]
 		protected override void OnRelease() {}

		/// <summary>
		/// The Disposed check makes repeated calls no-ops. The proxy's components are released only
		/// when Disposing is true, while the references are dropped and base.Dispose runs on both
		/// paths.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if (!Disposed)
			{
				if((Disposing == true) && (_SDKChannelProxy != null))
				{
					_SDKChannelProxy.ReleaseComponents();
                }
                _SDKChannelProxy = null;
				m_XPManager = null;
                base.Dispose(Disposing);
            }
		}


		/// <summary>
		/// Overrided function of base class
		/// </summary>
		/// <param name="enDataSet"></param>
		/// <param name="ValueId"></param>
		/// <param name="newValue"></param>
		/// <returns></returns>
		public override bool WriteValue(DATASET enDataSet, int ValueId, object newValue)
		{
			// The manager is told only after the base write succeeds, and DataSet[ValueId] is read
			// after the write, so the manager gets the new value.
			bool bSuccess = base.WriteValue(enDataSet, ValueId, newValue);
			if((bSuccess == true) && (m_XPManager != null))
			{
				m_XPManager.ShowObject(this, (enDataSet == DATASET.CONFIGSET ? enumSDKAccessType.LOCALADJUST : 
					enumSDKAccessType.MANUALADJUST), DataSet[ValueId]);
			}
			return bSuccess;
		}

		/// <summary>
		/// Returning this sends GUI connector calls through the forwarding methods below.
		/// </summary>
		protected override ICWGUIConnector HandlerICWGuiConnector_GetGuiConnector()
		{
			return this;		
		}

		// XPM and SDK function
		
		/// <summary>
		/// request to update SDK, dependent on underlying SDK
		/// </summary>
		/// <param name="AccessType"></param>
		/// <param name="changedObject"></param>
		public void ShowObject(enumSDKAccessType AccessType, CWGenericDataType changedObject)
		{
			if(m_XPManager != null)
			{
				m_XPManager.ShowObject(this, AccessType, changedObject);
			}
		}


		/// <summary>
		/// request to update SDK, dependent on underlying SDK
		/// </summary>
		/// <param name="enDataSet"></param>
		/// <param name="ValueId"></param>
		/// <returns></returns>
		public virtual bool ShowObject(DATASET enDataSet, int ValueId)
		{
			if (m_XPManager != null)
			{
				if (DataSet.Contains(ValueId))
				{
					if (enDataSet == DATASET.CONFIGSET)
					{
						m_XPManager.ShowObject(this, enumSDKAccessType.LOCALADJUST, DataSet[ValueId]);
					}
					else
					{
						m_XPManager.ShowObject(this, enumSDKAccessType.MANUALADJUST, DataSet[ValueId]);
					}
				}
			}
			return true;
		}



		#region ICWGuiConnector


		/// <summary>
		/// Each connector method forwards its arguments to DTMModule.Components. When Components is
		/// null, the method traces its own name if a tracer exists and returns false, an empty
		/// string or nothing.
		/// </summary>
		public bool OnInit(string strInvokeId, string strFunctionCall)
		{
			bool bRet = false;
			ICWGUIConnector GuiConnector = DTMModule.Components;
			if(GuiConnector != null)
			{
				bRet = GuiConnector.OnInit(strInvokeId, strFunctionCall);
			}
			else
			{
				if (DTMModule.Tracer != null)
					DTMModule.Tracer.Trace(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "OnInit: Invalid GUIConector");
			}
			return bRet;
		}


		public string GetInnerControlGUID(string strInvokeId, string strFunctionCall)
		{
			string sGuid = string.Empty;
			ICWGUIConnector GuiConnector = DTMModule.Components;
			if(GuiConnector != null)
			{
				sGuid = GuiConnector.GetInnerControlGUID(strInvokeId, strFunctionCall);
			}
			else
			{
				if (DTMModule.Tracer != null)
					DTMModule.Tracer.Trace(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "GetInnerControlGUID: Invalid GUIConector");
			}
			return sGuid;
		}


		public void OnInnerControlCreated(string strInvokeId, object oInner)
		{
			ICWGUIConnector GuiConnector = DTMModule.Components;
			if(GuiConnector != null)
			{
				object oInnerRet = null;
				// An SDK module is wrapped so that the GUI connector receives the proxy rather
				// than the raw control; any other control is passed on as it is. The proxy is kept
				// so that Dispose can release it.
				if (oInner is ISDKModule)
				{
					_SDKChannelProxy = new FENNORIXChannelProxy(DTMModule, (ISDKModule)oInner, this);
					oInnerRet = _SDKChannelProxy;
				}
				else
				{
					oInnerRet = oInner;
				}
				GuiConnector.OnInnerControlCreated(strInvokeId, oInnerRet);
            }
			else
			{
				if (DTMModule.Tracer != null)
					DTMModule.Tracer.Trace(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "OnInnerControlCreated: Invalid GUIConector");
			}
		}


		public bool OnPrepareToRelease(string strInvokeId)
		{
			bool bRet = false;
			ICWGUIConnector GuiConnector = DTMModule.Components;
			if(GuiConnector != null)
			{
				bRet = GuiConnector.OnPrepareToRelease(strInvokeId);
			}
			else
			{
				if (DTMModule.Tracer != null)
					DTMModule.Tracer.Trace(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "OnPrepareToRelease: Invalid GUIConector");
			}
			return bRet;
		}


		public void OnError(string strInvokeId, string strMessage)
		{
			ICWGUIConnector GuiConnector = DTMModule.Components;

			if(GuiConnector != null)
			{
				GuiConnector.OnError(strInvokeId, strMessage);
			}
			else
			{
				if (DTMModule.Tracer != null)
					DTMModule.Tracer.Trace(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "OnError: Invalid GUIConector");
			}
		}
		#endregion // IGUIConnector

		#region ICWGuiConnector2 Members

		public void SetGuiInformer(string strInvokeId, ICWGUIInformer pInformer)
		{
			// Uses the ICWGUIConnector2 view of Components; the null path traces in the same way
			// as the ICWGUIConnector methods.
			ICWGUIConnector2 GuiConnector = DTMModule.Components;
			if (GuiConnector != null)
			{
				GuiConnector.SetGuiInformer(strInvokeId, pInformer);
			}
			else
			{
				if (DTMModule.Tracer != null)
					DTMModule.Tracer.Trace(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "SetGuiInformer: Invalid GUIConector2");
			}
		}

		#endregion

	}
}
