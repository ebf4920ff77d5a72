/*
 * Lets a component build its view inside a given master frame.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using com.quavanex.catjdialog;

	public interface PPRFrameComponentIF
	{
		public void initView(CATFrame _master);
	}
}
