namespace Jalvovan.Std.xCAD.RepCalcProxy.Interfaces
{
	/// <summary>
	/// CAD systems whose documents the representation-calculation proxy converts.
	/// </summary>
	public enum DocumentType
	{
		INV,
		SE
	}

	/// <summary>
	/// Reads which converter dll serves a CAD system or a file extension (ConverterMappings.xml).
	/// </summary>
	public interface IConvMapXMLReader
	{
		void SetXMLPath(string XMLPath);
		bool GetConverterByCAD(DocumentType DocType, ref string DllName);
		bool GetConverterByFileExt(string FileExt, ref string DllName);
	}
}
