/*
 * Attaches a Java type name, a null-value expression and an optional GUID to a model element, as
 * the extension identified by "java.type". Every field is set once in the constructor and read
 * through getters.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelExtension;")]
	public class JavaType : com.quavanex.catjwsinfra.catjwsitools.model.IModelExtension
	{
		[JavaFlags(0)]
		public string _name;

		[JavaFlags(0)]
		public string _nullValue;

		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IModelElement _element;

		private GUID _iid;

		/// <summary>
		/// Leaves the GUID null, so getIid returns null for this form.
		/// </summary>
		public JavaType(string name, string nullValue, com.quavanex.catjwsinfra.catjwsitools.model.IModelElement element) : this(name, nullValue, element, null)
		{
		}

		public JavaType(string name, string nullValue, com.quavanex.catjwsinfra.catjwsitools.model.IModelElement element, GUID iid)
		{
			this._name = name;
			this._nullValue = nullValue;
			this._element = element;
			this._iid = iid;
		}

		public virtual string getName()
		{
			return this._name;
		}

		public virtual string getNullValue()
		{
			return this._nullValue;
		}

		/// <summary>
		/// Example: name "int" with null value "0" gives "int(0)".
		/// </summary>
		public override string ToString()
		{
			return new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(this._name).append('(').ToString()).append(this._nullValue).ToString()).append(')').ToString();
		}

		public virtual string getExtensionIdentifier()
		{
			return "java.type";
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IModelElement getModelElement()
		{
			return this._element;
		}

		public virtual GUID getIid()
		{
			return this._iid;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
