// Holders of in/out web-service parameters: a method of a service interface takes an XxxHolder
// where the caller passes a value in and gets the service's new value back (getValue/setValue).
namespace com.quavanex.catjwsinfra.catjwsitype
{
	/// <summary>The common type of all holders.</summary>
	public interface Holder
	{
	}

	/// <summary>
	/// Wraps one bool so that a service call can return a changed value through the object the
	/// caller passed in. A new holder starts at false until a value is given.
	/// </summary>
	public class BooleanHolder : Holder
	{
		/// <summary>
		/// This field is public, so code that reads it directly and code that calls getValue use
		/// the same storage. Direct reads and writes skip any override of getValue or setValue.
		/// </summary>
		public bool value;
		public BooleanHolder() { }
		public BooleanHolder(bool v) { value = v; }
		/// <summary>
		/// This is virtual, so a subclass can change how the value is read. Callers that read the
		/// field directly still get the stored value unchanged.
		/// </summary>
		public virtual bool getValue() { return value; }
		public virtual void setValue(bool v) { value = v; }
	}

	public class BooleanArrayHolder : Holder
	{
		/// <summary>
		/// Holds the array reference itself. The constructor and setValue store no copy, so element
		/// changes made through the caller's array are seen here as well. A null array stays null.
		/// </summary>
		public bool[] value;
		public BooleanArrayHolder() { }
		public BooleanArrayHolder(bool[] v) { value = v; }
		public virtual bool[] getValue() { return value; }
		public virtual void setValue(bool[] v) { value = v; }
	}

	/// <summary>
	/// Holds a signed byte, so values run from -128 to 127. For example, a byte of 200 cast
	/// unchecked to sbyte is stored as -56.
	/// </summary>
	public class ByteHolder : Holder
	{
		public sbyte value;
		public ByteHolder() { }
		public ByteHolder(sbyte v) { value = v; }
		public virtual sbyte getValue() { return value; }
		public virtual void setValue(sbyte v) { value = v; }
	}

	public class ByteArrayHolder : Holder
	{
		/// <summary>
		/// Like the other array holders, this keeps the reference it is given and does not copy it.
		/// A new holder holds null.
		/// </summary>
		public sbyte[] value;
		public ByteArrayHolder() { }
		public ByteArrayHolder(sbyte[] v) { value = v; }
		public virtual sbyte[] getValue() { return value; }
		public virtual void setValue(sbyte[] v) { value = v; }
	}

	public class ShortHolder : Holder
	{
		public short value;
		public ShortHolder() { }
		public ShortHolder(short v) { value = v; }
		public virtual short getValue() { return value; }
		public virtual void setValue(short v) { value = v; }
	}

	public class ShortArrayHolder : Holder
	{
		public short[] value;
		public ShortArrayHolder() { }
		public ShortArrayHolder(short[] v) { value = v; }
		public virtual short[] getValue() { return value; }
		public virtual void setValue(short[] v) { value = v; }
	}

	public class IntHolder : Holder
	{
		/// <summary>
		/// A holder built with no argument holds 0.
		/// </summary>
		public int value;
		public IntHolder() { }
		public IntHolder(int v) { value = v; }
		public virtual int getValue() { return value; }
		public virtual void setValue(int v) { value = v; }
	}

	public class IntArrayHolder : Holder
	{
		public int[] value;
		public IntArrayHolder() { }
		public IntArrayHolder(int[] v) { value = v; }
		public virtual int[] getValue() { return value; }
		public virtual void setValue(int[] v) { value = v; }
	}

	public class LongHolder : Holder
	{
		public long value;
		public LongHolder() { }
		public LongHolder(long v) { value = v; }
		public virtual long getValue() { return value; }
		public virtual void setValue(long v) { value = v; }
	}

	public class LongArrayHolder : Holder
	{
		public long[] value;
		public LongArrayHolder() { }
		public LongArrayHolder(long[] v) { value = v; }
		public virtual long[] getValue() { return value; }
		public virtual void setValue(long[] v) { value = v; }
	}

	public class FloatHolder : Holder
	{
		/// <summary>
		/// A holder built with no argument holds 0.0f.
		/// </summary>
		public float value;
		public FloatHolder() { }
		public FloatHolder(float v) { value = v; }
		public virtual float getValue() { return value; }
		public virtual void setValue(float v) { value = v; }
	}

	public class FloatArrayHolder : Holder
	{
		public float[] value;
		public FloatArrayHolder() { }
		public FloatArrayHolder(float[] v) { value = v; }
		public virtual float[] getValue() { return value; }
		public virtual void setValue(float[] v) { value = v; }
	}

	public class DoubleHolder : Holder
	{
		public double value;
		public DoubleHolder() { }
		public DoubleHolder(double v) { value = v; }
		public virtual double getValue() { return value; }
		public virtual void setValue(double v) { value = v; }
	}

	public class DoubleArrayHolder : Holder
	{
		public double[] value;
		public DoubleArrayHolder() { }
		public DoubleArrayHolder(double[] v) { value = v; }
		public virtual double[] getValue() { return value; }
		public virtual void setValue(double[] v) { value = v; }
	}

	/// <summary>
	/// A new StringHolder holds null, not an empty string, until a value is set.
	/// </summary>
	public class StringHolder : Holder
	{
		public string value;
		public StringHolder() { }
		public StringHolder(string v) { value = v; }
		public virtual string getValue() { return value; }
		public virtual void setValue(string v) { value = v; }
	}

	public class StringArrayHolder : Holder
	{
		public string[] value;
		public StringArrayHolder() { }
		public StringArrayHolder(string[] v) { value = v; }
		public virtual string[] getValue() { return value; }
		public virtual void setValue(string[] v) { value = v; }
	}

	public class GregorianCalendarHolder : Holder
	{
		/// <summary>
		/// Holds the calendar object by reference. A change made to it through any other reference
		/// is seen by every reader of this holder.
		/// </summary>
		public java.util.GregorianCalendar value;
		public GregorianCalendarHolder() { }
		public GregorianCalendarHolder(java.util.GregorianCalendar v) { value = v; }
		public virtual java.util.GregorianCalendar getValue() { return value; }
		public virtual void setValue(java.util.GregorianCalendar v) { value = v; }
	}

	public class GregorianCalendarArrayHolder : Holder
	{
		public java.util.GregorianCalendar[] value;
		public GregorianCalendarArrayHolder() { }
		public GregorianCalendarArrayHolder(java.util.GregorianCalendar[] v) { value = v; }
		public virtual java.util.GregorianCalendar[] getValue() { return value; }
		public virtual void setValue(java.util.GregorianCalendar[] v) { value = v; }
	}

	public class ReplicaHolder : Holder
	{
		/// <summary>
		/// Keeps whatever instance setValue or the constructor gives it, by reference. With no
		/// argument, it holds null.
		/// </summary>
		public com.quavanex.catjsystem.catjsyreplica.Replica value;
		public ReplicaHolder() { }
		public ReplicaHolder(com.quavanex.catjsystem.catjsyreplica.Replica v) { value = v; }
		public virtual com.quavanex.catjsystem.catjsyreplica.Replica getValue() { return value; }
		public virtual void setValue(com.quavanex.catjsystem.catjsyreplica.Replica v) { value = v; }
	}

}
