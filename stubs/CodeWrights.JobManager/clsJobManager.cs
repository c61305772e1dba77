// Stand-in for the CodeWrights job manager library (namespace CodeWrights.JobManager): the job
// manager a user interface queues its jobs with (closing the UI, starting methods). Jobs run one
// after another on a worker thread, or at once in the caller's thread when synchronous.
using System;

namespace CodeWrights.JobManager
{
	public class clsJobManager
	{
		private readonly bool m_Synchronous;
		private readonly int m_MaxJobs;
		private readonly Type m_OwnerType;
		private readonly string m_AssemblyName;
		private readonly clsInvokeManager m_InvokeManager = new clsInvokeManager();

		/// <summary>
		/// maxjobs, ownertype and assemblyname describe the owner (-1: no limit of jobs).
		/// </summary>
		public clsJobManager(bool synchronous, int maxjobs, Type ownertype, string assemblyname)
		{
			m_Synchronous = synchronous;
			m_MaxJobs = maxjobs;
			m_OwnerType = ownertype;
			m_AssemblyName = assemblyname;
		}

		public int MaxJobs { get { return m_MaxJobs; } }
		public Type OwnerType { get { return m_OwnerType; } }
		public string AssemblyName { get { return m_AssemblyName; } }

		/// <summary>
		/// Queues the job; false when it has no executer. A synchronous manager runs it at once
		/// and returns its result.
		/// </summary>
		public bool QueueJob(clsAsyncJob job)
		{
			if (job == null || job.Executor == null)
				return false;
			if (m_Synchronous)
				return job.Executor(job, true);
			m_InvokeManager.QueueJob(job);
			return true;
		}
	}
}
