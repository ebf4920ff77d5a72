using System;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// An error of a PPR component: its message is the entry iKey of the component's message catalog,
	/// /P1 /P2 ... replaced by the parameters set; without a catalog entry the key itself is the message.
	/// </summary>
	public class CATPPRAccessError : java.lang.RuntimeException
	{
		private string _component, _key;
		private java.lang.Throwable _cause;
		private java.util.Hashtable _parameters = new java.util.Hashtable();

		public CATPPRAccessError(java.lang.Throwable iCause, string iComponent, string iKey) : base(iKey)
		{
			_component = iComponent; _key = iKey;
			_cause = iCause;
		}

		public virtual void setParameter(int iIndex, string iValue)
		{
			_parameters.put(iIndex, iValue == null ? "" : iValue);
		}

		public virtual string getComponent() { return _component; }
		public virtual string getKey() { return _key; }

		public virtual string getMessage(com.quavanex.catjsystem.CATSession iSession)
		{
			com.quavanex.catjsystem.CATMessageCatalog mc = iSession == null ? null : iSession.getMessageCatalog();
			string text = mc == null ? null : mc.get(_component, _key);
			if (text == null)
				text = _key;
			java.util.Enumeration e = _parameters.keys();
			while (e.hasMoreElements())
			{
				object i = e.nextElement();
				text = text.Replace("/P" + i, (string)_parameters.get(i));
			}
			return text;
		}

		public override string getMessage()
		{
			return getMessage(com.quavanex.catjsystem.CATSession.getCurrentSession());
		}
	}

	public class CATPPRCtrlError : CATPPRAccessError
	{
		public CATPPRCtrlError(java.lang.Throwable iCause, string iComponent, string iKey) : base(iCause, iComponent, iKey)
		{
		}
	}

	public class TranslateServiceException : java.lang.Exception
	{
		public TranslateServiceException(string iMessage) : base(iMessage)
		{
		}
	}
}
