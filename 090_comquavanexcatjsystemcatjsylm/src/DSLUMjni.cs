using System;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// Stand-in for the client of the licence server (the native licence library is not rebuilt).
	/// It reaches no server: it grants no licence, and every licence request is refused.
	/// </summary>
	public class DSLUMjni : InternalLM
	{
		private int _hbPeriod;
		private bool _trace;

		public DSLUMjni(int hbPeriod, bool trace)
		{
			_hbPeriod = hbPeriod;
			_trace = trace;
		}

		public virtual void init()
		{
		}

		public virtual int request(int id)
		{
			throw new CATLMException("Licence request refused by the licence server (product id " + id + ")");
		}

		public virtual void check(int tranID)
		{
			throw new CATLMException("No such licence transaction " + tranID);
		}

		public virtual void release(int tranID)
		{
			throw new CATLMException("No such licence transaction " + tranID);
		}

		public virtual string[] getServerArray()
		{
			return new string[0];
		}

		public virtual int[] getLicenseArray()
		{
			return new int[0];
		}

		public override string ToString()
		{
			return "DSLUMjni";
		}
	}
}
