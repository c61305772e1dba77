using System;
using System.Threading;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// Hands out the ids the controls register their observers under. Each id serves both as the
	/// component key (as text) and as the cookie the observer passes back; it is never 0, because
	/// 0 stands for "not registered".
	/// </summary>
	public static class SDKComponentObserverDesc
	{
		private static int s_LastId = 0;

		public static int GetNextId()
		{
			int id = Interlocked.Increment(ref s_LastId);
			while (id == 0)
			{
				id = Interlocked.Increment(ref s_LastId);
			}
			return id;
		}
	}
}
