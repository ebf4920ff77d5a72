/*
 * Front-end contract: setOptions takes a raw Java Map of options, parse turns the given input
 * strings into one IModel, and both may throw FrontendException.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	[JavaInterface]
	public interface IFrontend
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		com.quavanex.catjwsinfra.catjwsitools.model.IModel parse(System.String[] inputs);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		void  setOptions(global::java.util.Map options);
	}

}
