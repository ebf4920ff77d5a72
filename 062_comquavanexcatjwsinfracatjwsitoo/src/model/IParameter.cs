/*
 * Declares the model view of a method parameter: its type, owning method and the directions it
 * travels in. For each direction it also gives the use, encoding, namespace and whether the
 * parameter goes in a header. Direction and Use are small closed sets of shared instances.
 * Direction compares, hashes and orders by its name.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterface]
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	public interface IParameter : IModelElement
	{
		IType getType();

		java.util.Set getDirections();

		IParameter.Use getUse(IParameter.Direction direction);

		string getEncoding(IParameter.Direction direction);

		bool marshalInHeader(IParameter.Direction direction);

		string getNamespace(IParameter.Direction direction);

		IMethod getMethod();

		[JavaFlags(41)]
		[JavaInterfaces("1;java/lang/Comparable;")]
		public class Direction : java.lang.Comparable
		{
			[JavaFlags(41)]
			public static readonly IParameter.Direction IN = new IParameter.Direction("in", 1);

			[JavaFlags(41)]
			public static readonly IParameter.Direction OUT = new IParameter.Direction("out", 2);

			[JavaFlags(18)]
			private string _name;

			[JavaFlags(2)]
			private int _intValue;


			[JavaFlags(2)]
			private Direction(string name, int intValue)
			{
				this._name = name;
				this._intValue = intValue;
			}

			public virtual string getName()
			{
				return this._name;
			}

			public virtual int getIntValue()
			{
				return this._intValue;
			}

			public override bool Equals(object @object)
			{
				if (@object is IParameter.Direction) {
					// Two Directions are equal when their names match, which keeps Equals
					// consistent with GetHashCode and compareTo.
					return StringImpl.equals(this._name, ((IParameter.Direction)@object)._name);
				}
				return false;
			}

			public override int GetHashCode()
			{
				return StringImpl.hashCode(this._name);
			}

			public override string ToString()
			{
				return this._name;
			}

			public virtual int compareTo(object o)
			{
				// Orders by name text: "in" sorts before "out", which matches their int values.
				// The cast is unchecked, so an argument that is not a Direction fails there.
				IParameter.Direction c = (IParameter.Direction)o;
				return StringImpl.compareTo(this.getName(), c.getName());
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		[JavaFlags(41)]
		public class Use
		{
			[JavaFlags(41)]
			public static readonly IParameter.Use LITERAL = new IParameter.Use("literal");

			[JavaFlags(41)]
			public static readonly IParameter.Use ENCODED = new IParameter.Use("encoded");

			[JavaFlags(2)]
			private string _value;


			/// <summary>
			/// Private, so no other code can construct a Use; unlike Style, there is no valueOf
			/// lookup from text.
			/// </summary>
			[JavaFlags(2)]
			private Use(string value)
			{
				this._value = value;
			}

			public virtual string getValue()
			{
				return this._value;
			}

			[JavaFlags(4227076)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
		}
	}
}
