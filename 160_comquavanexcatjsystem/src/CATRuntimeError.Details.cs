namespace com.quavanex.catjsystem
{
	/// <summary>What the error page shows of a runtime error: its message, the component (namespace) and class of error.</summary>
	public partial class CATRuntimeError
	{
		public virtual string getMessageDetails()
		{
			return getMessage();
		}

		public virtual string getComponent()
		{
			return GetType().Namespace;
		}

		public virtual string getMessageClass()
		{
			return GetType().Name;
		}
	}
}
