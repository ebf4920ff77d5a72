namespace com.quavanex.catjsystem
{
	/// <summary>A new unique identifier (added for 109's persistent queries), written as 32 hex digits.</summary>
	public class CATUUID
	{
		private System.Guid _id = System.Guid.NewGuid();

		public override string ToString()
		{
			return _id.ToString("N");
		}
	}
}
