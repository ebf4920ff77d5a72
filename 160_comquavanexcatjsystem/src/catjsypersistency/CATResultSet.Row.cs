namespace com.quavanex.catjsystem.catjsypersistency
{
	// Added for 109 (PPR persistency managers): the current row, and an integer column type.
	public partial class CATResultSet
	{
		/// <summary>The values of the current row, in the order of the selected columns.</summary>
		public virtual object[] getRow()
		{
			return (object[])_rows.elementAt(_current);
		}
	}

	public class CATColumnInteger : CATColumn
	{
		public CATColumnInteger(string iName) : base(iName)
		{
		}

		public override string getSqlType()
		{
			return "INTEGER";
		}
	}
}
