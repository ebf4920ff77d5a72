/*
 * Counts property tabs, names each by index, and draws a named tab into a frame.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using com.quavanex.catjdialog;

	public interface PPRTabRenderingIF
	{
		public int getPropertyTabCount();

		public PPRNLSStringIF getPropertyTabName(int iTabIndex);

		public void renderPropertyTab(String iTabName, CATFrame iFrame);
	}
}
