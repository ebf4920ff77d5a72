/*
 * Runs one-shot listener callbacks after a delay on thread-pool timers, and sorts object arrays in
 * place with a CATIComparator. create keeps each Timer in a shared table under a fresh key, so the
 * timer stays referenced until it fires. The callback removes that entry, then calls the listener
 * and traces any exception it throws. sort wraps the comparator so that descending order swaps the
 * arguments.
 */
using System;
using System.Threading;

namespace com.quavanex.catjsystem
{
	public interface CATIAlarmListener
	{
		/// <summary>Called once when the alarm's delay has passed.</summary>
		void alarm();
	}

	/// <summary>One-shot alarms: create(delay, listener) calls listener.alarm() after delay milliseconds, on a pool thread.</summary>
	public sealed class CATAlarmManager
	{
		private static CATAlarmManager _instance = new CATAlarmManager();
		private java.util.Hashtable _timers = new java.util.Hashtable();

		public static CATAlarmManager getInstance()
		{
			return _instance;
		}

		public void create(long iDelay, CATIAlarmListener iListener)
		{
			object key = new object();
			// Negative delays are clamped to 0, so the timer fires at once (for example, -500
			// becomes 0). Timeout.Infinite as the period makes it fire only once.
			Timer timer = new Timer(delegate(object state)
			{
				_timers.remove(key);
				try
				{
					iListener.alarm();
				}
				catch (Exception e)
				{
					CATTrace.getTrace("CATAlarmManager").traceText("alarm failed: " + e);
				}
			}, null, Math.Max(0L, iDelay), Timeout.Infinite);
			_timers.put(key, timer);
		}
	}

	public interface CATIComparator
	{
		int compare(object o1, object o2);
	}

	/// <summary>Sorting of object arrays with a CATIComparator (stable).</summary>
	public sealed class CATSortServices
	{
		public static void sort(object[] iArray, CATIComparator iComparator, bool iAscending)
		{
			// OrderBy is a stable sort, so elements the comparator reports as equal keep their
			// input order in both directions. The sorted copy is then written back over the
			// caller's array.
			object[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(iArray, o => o, new Comparer(iComparator, iAscending)));
			Array.Copy(sorted, iArray, sorted.Length);
		}

		public static CATIComparator getStringComparator(bool iCaseSensitive)
		{
			return new StringComparator(iCaseSensitive);
		}

		private class Comparer : System.Collections.Generic.IComparer<object>
		{
			private CATIComparator _c;
			private bool _asc;
			public Comparer(CATIComparator c, bool asc) { _c = c; _asc = asc; }
			public int Compare(object a, object b) { return _asc ? _c.compare(a, b) : _c.compare(b, a); }
		}

		private class StringComparator : CATIComparator
		{
			private bool _case;
			public StringComparator(bool iCase) { _case = iCase; }
			public int compare(object a, object b)
			{
				return string.Compare(a == null ? null : a.ToString(), b == null ? null : b.ToString(), _case ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
