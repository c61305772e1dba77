// Stand-in for the CodeWrights job manager library (namespace CodeWrights.JobManager): a queue
// of jobs run asynchronously, strictly one after another, in the order they were queued.
using System;
using System.Collections.Generic;
using System.Threading;

namespace CodeWrights.JobManager
{
	/// <summary>
	/// Runs a job. bSynchronous tells whether the caller waits for it (the queue passes false).
	/// </summary>
	public delegate bool delAsyncJobExecute(clsAsyncJob Job, bool bSynchronous);

	public class clsAsyncJob
	{
		private int m_JobTypeID;
		private string m_JobTypeDescription;
		private delAsyncJobExecute m_Executor;

		public clsAsyncJob(int newJobTypeID, string newJobTypeDescription, delAsyncJobExecute Executor)
		{
			m_JobTypeID = newJobTypeID;
			m_JobTypeDescription = newJobTypeDescription;
			m_Executor = Executor;
		}

		public int JobTypeID { get { return m_JobTypeID; } }
		public string JobTypeDescription { get { return m_JobTypeDescription; } }
		public delAsyncJobExecute Executor { get { return m_Executor; } }
	}

	public class clsInvokeManager
	{
		private readonly Queue<clsAsyncJob> m_Jobs = new Queue<clsAsyncJob>();
		private bool m_Running;

		/// <summary>
		/// Queues a job and returns at once. A single worker takes the jobs in order; the next
		/// one starts only after the previous one has returned. An exception of a job ends that
		/// job only.
		/// </summary>
		public void QueueJob(clsAsyncJob Job)
		{
			if (Job == null)
				return;
			lock (m_Jobs)
			{
				m_Jobs.Enqueue(Job);
				if (m_Running)
					return;
				m_Running = true;
			}
			ThreadPool.QueueUserWorkItem(RunJobs);
		}

		/// <summary>
		/// True while jobs are queued or one is running.
		/// </summary>
		public bool IsBusy
		{
			get { lock (m_Jobs) { return m_Running; } }
		}

		private void RunJobs(object state)
		{
			while (true)
			{
				clsAsyncJob job;
				lock (m_Jobs)
				{
					if (m_Jobs.Count == 0)
					{
						m_Running = false;
						return;
					}
					job = m_Jobs.Dequeue();
				}
				try
				{
					if (job.Executor != null)
						job.Executor(job, false);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine("Job " + job.JobTypeDescription + " failed: " + ex.Message);
				}
			}
		}
	}
}
