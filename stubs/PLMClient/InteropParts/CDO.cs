// Replacement for the parts of the CDO for Windows 2000 interop (cdosys.dll, under
// JalvoVan.Std.Interop.Microsoft.cdosys) that part 065 leaves out: the interfaces MessageClass
// implements, as type declarations. CDO itself (a Windows COM server) is not rebuilt.
using System.Runtime.InteropServices;
using ADODB = global::JalvoVan.Std.Interop.Microsoft.ADODB;

namespace JalvoVan.Std.Interop.Microsoft.cdosys
{
    public enum CdoReferenceType { cdoRefTypeId = 0, cdoRefTypeLocation = 1 }
    public enum CdoMHTMLFlags { cdoSuppressNone = 0, cdoSuppressImages = 1, cdoSuppressAll = 31 }

    /// <summary>
    /// IConfiguration declares nothing here; the CDO one has Fields and Load.
    /// </summary>
    [ComImport, Guid("CD000022-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short)4288)]
    public interface IConfiguration { }

    [ComImport, Guid("CD000022-8B95-11D1-82DB-00C04FB1625D"), CoClass(typeof(ConfigurationClass))]
    public interface Configuration : IConfiguration { }

    [ComImport, Guid("CD000002-8B95-11D1-82DB-00C04FB1625D"), ClassInterface(ClassInterfaceType.None)]
    public class ConfigurationClass : IConfiguration, Configuration { }

    [ComImport, Guid("CD000029-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short)4288)]
    public interface IDataSource
    {
        void SaveToObject(object Source, string InterfaceName);
        void OpenObject(object Source, string InterfaceName);
        void SaveTo(string SourceURL, object ActiveConnection, ADODB.ConnectModeEnum Mode, ADODB.RecordCreateOptionsEnum CreateOptions, ADODB.RecordOpenOptionsEnum Options, string UserName, string Password);
        void Open(string SourceURL, object ActiveConnection, ADODB.ConnectModeEnum Mode, ADODB.RecordCreateOptionsEnum CreateOptions, ADODB.RecordOpenOptionsEnum Options, string UserName, string Password);
        void Save();
        void SaveToContainer(string ContainerURL, object ActiveConnection, ADODB.ConnectModeEnum Mode, ADODB.RecordCreateOptionsEnum CreateOptions, ADODB.RecordOpenOptionsEnum Options, string UserName, string Password);
    }

    /// <summary>
    /// IBodyPart here lacks properties that CDO gives it, such as ContentMediaType, Charset and
    /// BodyParts.
    /// </summary>
    [ComImport, Guid("CD000021-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short)4288)]
    public interface IBodyPart
    {
        ADODB.Fields Fields { get; }
        IDataSource DataSource { get; }
        IBodyPart AddBodyPart(int Index = -1);
        void SaveToFile(string FileName);
        ADODB.Stream GetEncodedContentStream();
        ADODB.Stream GetDecodedContentStream();
        ADODB.Stream GetStream();
        string GetFieldParameter(string FieldName, string Parameter);
        object GetInterface(string Interface);
    }

    /// <summary>
    /// IMessage here has only methods, unlike the CDO interface, which also has properties such as
    /// To, From, Subject, TextBody, HTMLBody and Fields.
    /// </summary>
    [ComImport, Guid("CD000020-8B95-11D1-82DB-00C04FB1625D"), TypeLibType((short)4288)]
    public interface IMessage
    {
        void let_Configuration(Configuration pConfiguration);
        IBodyPart AddRelatedBodyPart(string URL, string Reference, CdoReferenceType ReferenceType, string UserName, string Password);
        IBodyPart AddAttachment(string URL, string UserName, string Password);
        void CreateMHTMLBody(string URL, CdoMHTMLFlags Flags, string UserName, string Password);
        Message Forward();
        void Post();
        Message PostReply();
        Message Reply();
        Message ReplyAll();
        void Send();
        ADODB.Stream GetStream();
        object GetInterface(string Interface);
    }

    [ComImport, Guid("CD000020-8B95-11D1-82DB-00C04FB1625D"), CoClass(typeof(MessageClass))]
    public interface Message : IMessage { }
}
