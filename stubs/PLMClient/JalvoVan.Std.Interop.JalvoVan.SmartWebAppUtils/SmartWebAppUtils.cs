// Stand-in for the PLM client (SmartWebAppUtils COM server): the error buffer the web application's
// PLM calls leave their last error text in.
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartWebAppUtils
{
    public interface ISmErrorHandlingHelper
    {
        string GetErrorBuffer();
        void SetErrorBuffer(string text);
    }

    public class SmErrorHandlingHelperClass : ISmErrorHandlingHelper
    {
        static string buffer = string.Empty;
        public string GetErrorBuffer() { return buffer; }
        public void SetErrorBuffer(string text) { buffer = text ?? string.Empty; }
    }

    [Guid("FBCDECB1-4522-11D2-BD22-00104B27975F")]
    public interface ISmWebAppUtils { ISmErrorHandlingHelper ErrorHandlingHelper { get; } }

    [ComImport, Guid("FBCDECB1-4522-11D2-BD22-00104B27975F"), CoClass(typeof(SmWebAppUtilsClass))]
    public interface SmWebAppUtils : ISmWebAppUtils { }

    public class SmWebAppUtilsClass : SmWebAppUtils
    {
        public ISmErrorHandlingHelper ErrorHandlingHelper { get; } = new SmErrorHandlingHelperClass();
    }
}
