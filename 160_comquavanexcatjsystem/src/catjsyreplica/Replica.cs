using System.Xml;

namespace com.quavanex.catjsystem.catjsyreplica
{
	/// <summary>A data structure exchanged by services: a name and named values.</summary>
	public interface IReplica
	{
		string getName();
		object getValue(string iName);
		void setValue(string iName, object iValue);
	}

	/// <summary>
	/// A replica; readFromXmlFile reads &lt;Replica Name="..."&gt; with &lt;Value Name="..."&gt;text&lt;/Value&gt;
	/// children (string values).
	/// </summary>
	public class Replica : IReplica
	{
		private string _name;
		private java.util.Hashtable _values = new java.util.Hashtable();

		public Replica(string iName)
		{
			_name = iName;
		}

		public static Replica readFromXmlFile(string iPath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(iPath);
			Replica r = new Replica(doc.DocumentElement.GetAttribute("Name"));
			foreach (XmlNode n in doc.DocumentElement.ChildNodes)
				if (n is XmlElement && n.Name == "Value")
					r.setValue(((XmlElement)n).GetAttribute("Name"), n.InnerText);
			return r;
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual object getValue(string iName)
		{
			return _values.get(iName);
		}

		public virtual void setValue(string iName, object iValue)
		{
			if (iValue == null)
				_values.remove(iName);
			else
				_values.put(iName, iValue);
		}
	}
}
