using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Container;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// Base of the composite controls. The container initialises it like every variable manager:
	/// it keeps the component manager, the display manager and the connection state and then
	/// calls OnInitialised, where subclasses register their observers.
	/// </summary>
	[ComVisible(false)]
	public class BaseControl : UserControl, IBaseVariableManager
	{
		public delegate void OnConnectionStatusChangeDelegate(enumSDKConnectionState iStatus);
		public delegate void OnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);

		private IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;
		private enumSDKConnectionState m_ConnectionStatus;
		private bool m_ShowBorder = true;

		public BaseControl()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		#region static helpers
		/// <summary>
		/// The nearest parent (or the control itself) that writes variables, normally the
		/// container; null when there is none.
		/// </summary>
		public static IBaseVariableWriter GetVariableWriter(Control parent)
		{
			for (Control ctrl = parent; ctrl != null; ctrl = ctrl.Parent)
			{
				IBaseVariableWriter writer = ctrl as IBaseVariableWriter;
				if (writer != null)
				{
					return writer;
				}
			}
			return null;
		}

		/// <summary>
		/// The access type of the container the control sits in; the container's default
		/// (AccessDirect) when there is none.
		/// </summary>
		public static SDKTYPELIBLib.enumSDKAccessType GetContainerAccessType(Control parent)
		{
			for (Control ctrl = parent; ctrl != null; ctrl = ctrl.Parent)
			{
				FDTBaseContainerControl container = ctrl as FDTBaseContainerControl;
				if (container != null)
				{
					return container.AccessType;
				}
			}
			return SDKTYPELIBLib.enumSDKAccessType.AccessDirect;
		}
		#endregion

		#region properties
		[Browsable(false)]
		public IXPComponentManager ComponentManager
		{
			get { return m_ComponentManager; }
		}

		[Browsable(false)]
		public IBaseDisplayManager DisplayManager
		{
			get { return m_DisplayManager; }
		}

		[Browsable(false)]
		public enumSDKConnectionState ConnectionStatus
		{
			get { return m_ConnectionStatus; }
		}

		/// <summary>
		/// Draws a one pixel frame around the control.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowBorder
		{
			get { return m_ShowBorder; }
			set
			{
				if (m_ShowBorder != value)
				{
					m_ShowBorder = value;
					Invalidate();
				}
			}
		}
		#endregion

		#region IBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
			OnConnectionStatusChange(iStatus);
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;
			OnInitialised();
		}

		/// <summary>
		/// Nothing to do here: the container locks the controls inside one by one.
		/// </summary>
		void IBaseVariableManager.Lock()
		{
		}

		void IBaseVariableManager.Unlock()
		{
		}
		#endregion

		#region overridables
		/// <summary>
		/// Called once the component manager and display manager are known.
		/// </summary>
		protected virtual void OnInitialised()
		{
		}

		protected virtual void OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
			m_ConnectionStatus = iStatus;
		}

		/// <summary>
		/// Colour of the frame drawn when ShowBorder is set.
		/// </summary>
		protected virtual Color GetBorderColor()
		{
			return SystemColors.ControlDark;
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_ShowBorder && Width > 1 && Height > 1)
			{
				using (Pen pen = new Pen(GetBorderColor()))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
				}
			}
		}
	}
}
