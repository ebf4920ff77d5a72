/*
 * Entry point that builds an SmLinkD from the command-line arguments and runs its chosen action.
 */
namespace JalvoVan.Std.SmLinkD
{
	class Program
	{
		static void Main(string[] args)
		{
            SmLinkD smLink = new SmLinkD(args);
            smLink.DoAction();
        }
	}
}
