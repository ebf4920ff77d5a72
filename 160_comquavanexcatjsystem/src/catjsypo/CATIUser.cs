namespace com.quavanex.catjsystem.catjsypo
{
	/// <summary>The user a session belongs to.</summary>
	public interface CATIUser
	{
		string getName();
	}

	/// <summary>
	/// The people and organisation server (CATJsyPO): it knows the users declared in the
	/// environment value CATJsyPOUsers (a comma list of ids). It does not authenticate anyone.
	/// </summary>
	public class CATPO : CATServer
	{
		private java.util.Hashtable _users = new java.util.Hashtable();

		public override void init(catjsyenv.CATEnvironment iEnv)
		{
			foreach (string id in iEnv.getValue("CATJsyPOUsers", "").Split(','))
				if (id.Trim().Length > 0)
					_users.put(id.Trim(), new User(id.Trim()));
		}

		/// <summary>The user iID, or null if not declared.</summary>
		public virtual CATIUser getUserFromID(string iID)
		{
			return iID == null ? null : (CATIUser)_users.get(iID);
		}

		private class User : CATIUser
		{
			private string _name;
			public User(string iName) { _name = iName; }
			public string getName() { return _name; }
		}
	}
}
