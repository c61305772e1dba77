/*
 * Runs a device description method as a job through the static StartMethodJobExecuter. Given a
 * menu, the call is bracketed by StartMenu/EnterMenuObject before and ExitMenuObject/ExitMenu
 * after; without one, only ExecuteMenuObject runs, with a null menu.
 */
using System;
using CodeWrights.JobManager;
using SDKTYPELIBLib;

namespace SELBERO.BaseUI.Jobs
{
	/// <summary>
	/// Job that executes a method object of the device description, inside the bracket of its
	/// menu when a menu is given. It runs on the job manager's thread.
	/// </summary>
	public class CJobStartMethod : clsAsyncJob
	{
		public const int CJOBTYPE_STARTMETHOD = 2;

		private ISDKManager m_SDKManager;
		private ISDKDDObjectID m_MenuId;
		private ISDKDDObjectID m_MethodId;

		public CJobStartMethod(ISDKManager sdkmanager, ISDKDDObjectID menuid, ISDKDDObjectID methodid, delAsyncJobExecute executer)
			: base(CJOBTYPE_STARTMETHOD, "StartMethod", executer)
		{
			m_SDKManager = sdkmanager;
			m_MenuId = menuid;
			m_MethodId = methodid;
		}

		public static bool StartMethodJobExecuter(clsAsyncJob job, bool synchronous)
		{
			CJobStartMethod methodjob = job as CJobStartMethod;
			if (methodjob == null || methodjob.m_SDKManager == null || methodjob.m_MethodId == null)
			{
				return false;
			}
			ISDKDDProcessing processing = methodjob.m_SDKManager.DDProcessing;
			if (processing == null)
			{
				return false;
			}
			// An exception from any step returns false; when ExecuteMenuObject throws, the exit
			// calls for the menu are not made.
			try
			{
				if (methodjob.m_MenuId != null)
				{
					processing.StartMenu(methodjob.m_MenuId, null);
					processing.EnterMenuObject(methodjob.m_MenuId, methodjob.m_MethodId, null);
				}
				processing.ExecuteMenuObject(methodjob.m_MenuId, methodjob.m_MethodId, null, null);
				if (methodjob.m_MenuId != null)
				{
					processing.ExitMenuObject(methodjob.m_MenuId, methodjob.m_MethodId, null);
					processing.ExitMenu(methodjob.m_MenuId, null);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
