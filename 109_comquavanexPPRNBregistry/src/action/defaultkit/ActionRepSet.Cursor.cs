namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	/// <summary>Reading the set row by row: next() moves to the following row, resetPosition() back before the first.</summary>
	public partial class ActionRepSet
	{
		public virtual bool next()
		{
			return fetch(_current + 1);
		}

		public virtual void resetPosition()
		{
			_current = -1;
		}
	}
}
