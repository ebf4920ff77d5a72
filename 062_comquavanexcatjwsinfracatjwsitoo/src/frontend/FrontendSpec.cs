/*
 * Describes one frontend: its class name, display name and description, the options it accepts,
 * and the option values collected for it. addOption checks each name against _validOptions and
 * gathers repeated names into a list. getOptions hands out the collected map, and
 * getUserDescription and ToString render the spec as text. The constructor fills only _className
 * and _options, so _name, _description and _validOptions stay null until assigned directly.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	public class FrontendSpec
	{
		[JavaFlags(4)]
		public global::java.util.Map _options;

		[JavaFlags(4)]
		public string _className;

		[JavaFlags(4)]
		public string _description;

		/// <summary>
		/// Null lets any option name through addOption; an empty map lets none through.
		/// </summary>
		[JavaFlags(4)]
		public global::java.util.Map _validOptions;

		[JavaFlags(4)]
		public string _name;


		public FrontendSpec(string className)
		{
			this._className = className;
			// Created here so addOption and ToString can use _options without a null check.
			this._options = new global::java.util.HashMap();
		}

		public virtual string getClassName()
		{
			return this._className;
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual void addOption(string optionName, object optionValue)
		{
			// The check is skipped when _validOptions is null. Otherwise an unknown name fails
			// with a message naming the option and _name, which reads "null" if the name was never
			// set.
			if (this._validOptions != null && !this._validOptions.containsKey(optionName)) {
				throw new FrontendException(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("Invalid option \"").append(optionName).ToString()).append("\" for frontend ").ToString()).append(this._name).ToString());
			}
			// A repeated name keeps every value: adding "x"="a", then "x"="b", then "x"="c" stores
			// "a", then [a, b], then [a, b, c]. A first value that is itself a List is taken as
			// the collected list, and later values are added into it.
			if (this._options.containsKey(optionName)) {
				object oldValue = this._options.get(optionName);
				bool listValue = oldValue is global::java.util.List;
				if (listValue) {
					((global::java.util.List)oldValue).add(optionValue);
				} else {
					global::java.util.List newList = new global::java.util.ArrayList();
					newList.add(oldValue);
					newList.add(optionValue);
					this._options.put(optionName, newList);
				}
			} else {
				this._options.put(optionName, optionValue);
			}
		}

		public virtual string getName()
		{
			return this._name;
		}

		public virtual global::java.util.Map getOptions()
		{
			// Returns the map itself, not a copy, so changes the caller makes show up in this
			// spec.
			return this._options;
		}

		/// <summary>
		/// Lists the valid options; a spec without valid options (null) says it accepts any option.
		/// </summary>
		public virtual string getUserDescription()
		{
			global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer();
			buffer.append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(this._name).append(" : ").ToString()).append(this._description).ToString());
			// A non-empty map lists each entry as "  key = value" in the map's iteration order.
			// For example, name "fe", description "reads" and valid {out=dir} give "fe : reads",
			// then the header line, then "  out = dir". An empty map says no option is supported.
			if (this._validOptions == null) {
				buffer.append("\nThe frontend accepts any option");
			} else if (this._validOptions.size() > 0) {
				buffer.append("\nSupported options for this frontend are:");
				global::java.util.Iterator i = this._validOptions.entrySet().iterator();
				while (i.hasNext()) {
					global::java.util.Map.Entry entry = (global::java.util.Map.Entry)i.next();
					buffer.append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("\n  ").append(entry.getKey()).ToString()).append(" = ").ToString()).append(entry.getValue()).ToString());
				}
			} else {
				buffer.append("\nThe frontend does not support any options");
			}
			return buffer.ToString();
		}

		/// <summary>
		/// A spec without valid options (null, any option accepted) lists none.
		/// </summary>
		public override string ToString()
		{
			global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer();
			buffer.append("<FrontendSpec");
			buffer.append(new global::java.lang.StringBuffer().append("\n  name = ").append(this._name).ToString());
			buffer.append(new global::java.lang.StringBuffer().append("\n  classname = ").append(this._className).ToString());
			buffer.append(new global::java.lang.StringBuffer().append("\n  description = ").append(this._description).ToString());
			buffer.append("\n  validOptions = ");
			// Iterating an empty map in place of a null one prints the heading with no entries,
			// with no separate branch.
			global::java.util.Iterator i = (this._validOptions != null ? this._validOptions : new global::java.util.HashMap()).entrySet().iterator();
			while (i.hasNext()) {
				global::java.util.Map.Entry entry = (global::java.util.Map.Entry)i.next();
				buffer.append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("\n    ").append(entry.getKey()).ToString()).append(" = ").ToString()).append(entry.getValue()).ToString());
			}
			buffer.append("\n  options = ");
			i = this._options.entrySet().iterator();
			while (i.hasNext()) {
				global::java.util.Map.Entry entry = (global::java.util.Map.Entry)i.next();
				buffer.append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("\n    ").append(entry.getKey()).ToString()).append(" = ").ToString()).append(entry.getValue()).ToString());
			}
			buffer.append(">");
			return buffer.ToString();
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
