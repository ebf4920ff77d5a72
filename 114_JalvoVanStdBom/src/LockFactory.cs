/*
 * Hands out a new MonitorLock on each call. Each lock enters and exits the monitor on itself, so
 * Get and Release must pair on the same thread.
 */
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom
{
	#region LockFactory
	public class LockFactory : ILockFactory
	{
		#region ILockFactory Members

		public ILock GetLock()
		{
			return new MonitorLock();
		}
		#endregion
	}
	#endregion

	#region MonitorLock
	internal class MonitorLock : ILock
	{
		public void Get()
		{
			System.Threading.Monitor.Enter(this);
		}

		public void Release()
		{
			System.Threading.Monitor.Exit(this);
		}
	}
	#endregion



}
