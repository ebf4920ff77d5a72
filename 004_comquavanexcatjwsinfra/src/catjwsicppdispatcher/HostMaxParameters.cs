/*
 * Holds a mutable pair of limits, a wait time and an attempt count, that callers read and change
 * through getters and setters.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	/// <summary>
	/// Values are stored exactly as given, with no range check, so zero or negative numbers reach
	/// whatever reads them.
	/// </summary>
	public class HostMaxParameters
	{
		public HostMaxParameters(int maxTimeToWait, int maxAttempts)
		{
			this._maxTimeToWait = maxTimeToWait;
			this._maxAttempts = maxAttempts;
		}

		public virtual int getMaxTimeToWait()
		{
			return this._maxTimeToWait;
		}

		public virtual int getMaxAttempts()
		{
			return this._maxAttempts;
		}

		public virtual void setMaxTimeToWait(int maxTimeToWait)
		{
			this._maxTimeToWait = maxTimeToWait;
		}

		public virtual void setMaxAttempts(int maxAttempts)
		{
			this._maxAttempts = maxAttempts;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private int _maxTimeToWait;

		private int _maxAttempts;
	}
}
