/*
 * Holds a 128-bit identifier as one long part, two int parts and an eight-entry int array, and
 * renders it as text in two ways. ToString gives the dashed hex form and toCString gives a
 * brace-and-0x initializer form. Both pad each hex part with prependZero to 8, 4, 4 and 2 digits,
 * so each part must fit its width. Equality and hashing use the raw parts, while compareTo orders
 * by the dashed text.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	
	[JavaInterfaces("1;java/lang/Comparable;")]
	public class GUID : global::java.lang.Comparable
	{
		/// <summary>
		/// Kept as a long so a value up to 0xFFFFFFFF stays positive. A negative long turns into 16
		/// hex digits, and prependZero's length assertion rejects that.
		/// </summary>
		[JavaFlags(4)]
		public long _data1;

		[JavaFlags(4)]
		public int _data2;

		[JavaFlags(4)]
		public int _data3;

		/// <summary>
		/// Always a private eight-entry copy made by the constructor, holding the parts printed as
		/// two-digit hex.
		/// </summary>
		[JavaFlags(4)]
		public int[] _data4;

		[JavaFlags(0)]
		public GUID(long value1, int value2, int value3, int[] value4)
		{
			// The caller must pass exactly eight parts. The array is copied, so later changes to
			// the caller's array do not reach this GUID.
			MainUtils.assert_(value4.Length == 8);
			this._data1 = value1;
			this._data2 = value2;
			this._data3 = value3;
			int length = 8;
			if (length < 0)
			{
				throw new global::java.lang.NegativeArraySizeException();
			}
			this._data4 = new int[length];
			global::java.lang.System.arraycopy(value4, 0, this._data4, 0, 8);
		}

		/// <summary>
		/// Example: parts 0x1a, 0x2b, 0x3c and {0,1,2,3,4,5,6,7} give
		/// "0000001a-002b-003c-0001-020304050607". The hex is lowercase, and the capacity of 36 is
		/// 32 digits plus 4 dashes.
		/// </summary>
		public override string ToString()
		{
			GUID _gthis = this;
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer(36);
			stringBuffer.append(_gthis.prependZero(global::java.lang.Long.toHexString(this._data1), 8));
			stringBuffer.append('-');
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data2), 4));
			stringBuffer.append('-');
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data3), 4));
			stringBuffer.append('-');
			// The first two bytes form the fourth group. The remaining six follow below as the
			// fifth group, with no separators between them.
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[0]), 2));
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[1]), 2));
			stringBuffer.append('-');
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[2]), 2));
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[3]), 2));
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[4]), 2));
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[5]), 2));
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[6]), 2));
			stringBuffer.append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[7]), 2));
			return stringBuffer.ToString();
		}

		/// <summary>
		/// With the same parts as ToString, this yields "{0x0000001a, 0x002b, 0x003c, {0x00, 0x01,
		/// 0x02, 0x03, 0x04, 0x05, 0x06, 0x07}}". That is 78 characters, within the initial
		/// capacity of 81.
		/// </summary>
		public virtual string toCString()
		{
			GUID _gthis = this;
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer(0x51);
			stringBuffer.append(new global::java.lang.StringBuffer().append('{').append('0').append('x').append(_gthis.prependZero(global::java.lang.Long.toHexString(this._data1), 8)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data2), 4)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data3), 4)).ToString());
			stringBuffer.append(", {");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[0]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[1]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[2]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[3]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[4]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[5]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[6]), 2)).ToString());
			stringBuffer.append(", ");
			stringBuffer.append(new global::java.lang.StringBuffer().append('0').append('x').append(_gthis.prependZero(global::java.lang.Integer.toHexString(this._data4[7]), 2)).ToString());
			stringBuffer.append("}}");
			return stringBuffer.ToString();
		}

		/// <summary>
		/// Compares all eleven parts. Anything that is not a GUID, null included, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is GUID)
			{
				GUID iid = (GUID)obj;
				if (iid._data1 == this._data1 && iid._data2 == this._data2 && iid._data3 == this._data3 && iid._data4[0] == this._data4[0] && iid._data4[1] == this._data4[1] && iid._data4[2] == this._data4[2] && iid._data4[3] == this._data4[3] && iid._data4[4] == this._data4[4] && iid._data4[5] == this._data4[5] && iid._data4[6] == this._data4[6] && iid._data4[7] == this._data4[7])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// XORs the low 32 bits of _data1 with the other ten parts. Equal GUIDs have equal parts,
		/// so they always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)this._data1 ^ this._data2 ^ this._data3 ^ this._data4[0] ^ this._data4[1] ^ this._data4[2] ^ this._data4[3] ^ this._data4[4] ^ this._data4[5] ^ this._data4[6] ^ this._data4[7];
		}

		/// <summary>
		/// Left-pads value with zeros taken from an eight-zero string, which is why size is capped
		/// at 8. Example: "1a" with size 4 has length 2, so "00" is prepended to give "001a".
		/// </summary>
		private string prependZero(string value, int size)
		{
			int length = StringImpl.length(value);
			MainUtils.assert_(length <= size && size <= 8);
			if (length == size)
			{
				return value;
			}
			return new global::java.lang.StringBuffer().append(StringImpl.substring("00000000", 0, size - length)).append(value).ToString();
		}

		/// <summary>
		/// Both strings come out lowercase with fixed widths and dashes in the same places, so
		/// between two GUIDs the text order matches numeric order part by part. A non-GUID argument
		/// is compared through its own string.
		/// </summary>
		public virtual int compareTo(object o)
		{
			return StringImpl.compareTo(ToString(), ObjectImpl.toString(o));
		}

		/// <summary>
		/// Calls ObjectImpl.clone before the shallow copy. The copy shares the _data4 array with
		/// this instance.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
