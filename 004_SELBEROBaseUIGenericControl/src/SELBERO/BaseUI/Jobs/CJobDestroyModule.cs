using System;
using CodeWrights.JobManager;
using SDKTYPELIBLib;

namespace SELBERO.BaseUI.Jobs
{
	/// <summary>
	/// Job that asks the SDK manager to destroy a module (for a user interface: to close it).
	/// It runs on the job manager's thread, after the caller has returned.
	/// </summary>
	public class CJobDestroyModule : clsAsyncJob
	{
		public const int CJOBTYPE_DESTROYMODULE = 1;

		private ISDKManager m_SDKManager;
		private string m_ModuleId;

		public CJobDestroyModule(ISDKManager sdkmanager, string moduleid, delAsyncJobExecute executer)
			: base(CJOBTYPE_DESTROYMODULE, "DestroyModule " + moduleid, executer)
		{
			m_SDKManager = sdkmanager;
			m_ModuleId = moduleid;
		}

		public static bool DestroyModuleJobExecuter(clsAsyncJob job, bool synchronous)
		{
			CJobDestroyModule destroyjob = job as CJobDestroyModule;
			if (destroyjob == null || destroyjob.m_SDKManager == null)
			{
				return false;
			}
			return destroyjob.m_SDKManager.DestroyModule(destroyjob.m_ModuleId) == enumSDKQueryDisconnectResult.SDK_QD_OK;
		}
	}
}
