namespace com.quavanex.PPRNBbase.interfaces
{
	using com.quavanex.catjdialog;

	/// <summary>
	/// In charge to layout the object's properties.
	/// <br>
	/// Your object presentation have to be inserted in the given UIDialog
	/// </summary>
	public interface PPRObjectLayoutIF
	{
		/// <summary>
		/// Draws the attributes of iObjModel, as described by iAttrModel, into iFrame supplied by
		/// the caller.
		/// </summary>
		public void renderAttrsInFrame(com.quavanex.catjsystem.CATSession iSession,
									PPRObjectModelIF iObjModel,
									PPRAttributesDefinitionIF iAttrModel,
									CATFrame iFrame);
	}

}
