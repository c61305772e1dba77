/*
 * Packages one module's info and an untyped payload with an executor delegate into an asynchronous
 * job. Both values are set only at construction and exposed read-only.
 */
using CodeWrights.JobManager;


namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Einzeljob für Update und dergleichen
	/// </summary>
	internal class FENNORIXJobSingleUpdate: clsAsyncJob
	{
		private FENNORIXObserver.ModuleInfoType _ModuleData;
		public FENNORIXObserver.ModuleInfoType ModuleData
		{
			get { return _ModuleData; }
		}

		/// <summary>
		/// Held as object, so users must cast it back to the expected type.
		/// </summary>
		private object _Data;
		public object Data
		{
			get { return _Data; }
		}

		public FENNORIXJobSingleUpdate(FENNORIXObserver.ModuleInfoType ModuleData, object Data, int newJobTypeID, string newJobTypeDescription, delAsyncJobExecute Executor):
			base(newJobTypeID, newJobTypeDescription, Executor)
		{
			_ModuleData = ModuleData;
			_Data = Data;
		}

		/// <summary>
		/// Fills in job type ID 0 and the description "SingleUpdate", then chains to the full
		/// constructor.
		/// </summary>
		public FENNORIXJobSingleUpdate(FENNORIXObserver.ModuleInfoType ModuleData, object Data, delAsyncJobExecute Executor):
			this(ModuleData, Data, 0, "SingleUpdate", Executor)
		{
		}
	}
}
