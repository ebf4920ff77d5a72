namespace com.quavanex.catjsystem
{
	/// <summary>A cookie of the client's request (name and value), as kept in the session property "CATCookies".</summary>
	public class CATCookie
	{
		private string _name, _value;

		public CATCookie(string iName, string iValue)
		{
			_name = iName;
			_value = iValue;
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual string getValue()
		{
			return _value;
		}
	}
}
