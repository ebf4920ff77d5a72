namespace com.quavanex.PPRNBregistry.interfaces
{
	/// <summary>A navigator access widget (search, properties ...), as the filter editor finds it among a dialog's parents.</summary>
	public interface PPRAccessWidgetIF
	{
		com.quavanex.PPRNBbase.query.PPRCriteria getCriteria();
	}
}
