/*
 * Base of every model element: it exposes a QName, documentation, types, extensions keyed by
 * identifier string, and an integer CAA level.
 */
using java.util;
using javax.xml.@namespace;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterface]
	public interface IModelElement
	{
		const int CAA_L0 = 0;
		const int CAA_L1 = 1;
		const int CAA_INTERNAL = -1;

		const string CAA_TAG = "CAA2Level";

		QName getName();
		string getDocumentation();
		List getAdditionalDocumentation();
		Set getTypes();
		Set getDirectTypes();
		IModelExtension getExtension(string identifier);
		List getExtensions();
		void addExtension(string identifier, object extension);
		int getCaaLevel();
	}
}
