/*
 * Declares the model view of a service method: its ordered parameter list, return parameter,
 * owning interface, SOAP action, binding style and set of exceptions. Style is a closed set of two
 * shared instances, which valueOf looks up from their text.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterface]
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	public interface IMethod : IModelElement
	{
		java.util.List getParameters();

		IParameter getReturnParameter();

		IInterface getInterface();

		string getSoapAction();

		IMethod.Style getStyle();

		java.util.Set getExceptions();

		[JavaFlags(41)]
		public class Style
		{
			[JavaFlags(41)]
			public static readonly IMethod.Style DOCUMENT = new IMethod.Style("document");

			[JavaFlags(41)]
			public static readonly IMethod.Style RPC = new IMethod.Style("rpc");

			[JavaFlags(2)]
			private string _value;


			/// <summary>
			/// Private, so no other code can construct a Style; valueOf returns the shared DOCUMENT
			/// and RPC objects.
			/// </summary>
			[JavaFlags(2)]
			private Style(string value)
			{
				this._value = value;
			}

			public virtual string getValue()
			{
				return this._value;
			}

			public override string ToString()
			{
				return this._value;
			}

			public static IMethod.Style valueOf(string value)
			{
				// Matches only the texts "document" and "rpc"; anything else, for example
				// "Document", throws IllegalArgumentException naming the value.
				if (StringImpl.equals(value, Style.DOCUMENT._value)) {
					return Style.DOCUMENT;
				}
				if (StringImpl.equals(value, Style.RPC._value)) {
					return Style.RPC;
				}
				throw new java.lang.IllegalArgumentException(new java.lang.StringBuffer().append("Unknown style: ").append(value).ToString());
			}

			[JavaFlags(4227076)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}
