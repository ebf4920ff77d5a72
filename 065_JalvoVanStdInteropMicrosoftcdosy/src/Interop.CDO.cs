/*
 * Declares managed bindings for a COM message object and three value sets used with it.
 * MessageClass is a ComImport class: the runtime creates the COM object named by its GUID, and
 * each extern member marked InternalCall is forwarded to that object instead of running managed
 * code, with strings marshaled as BSTRs and object results as COM interface pointers. Because
 * ClassInterfaceType.None is set, no class interface is exposed, so callers reach members through
 * IMessage, Message, IDataSource or IBodyPart, all of which the class implements. GetStream and
 * GetInterface each have a public form and an explicit IBodyPart form, so which one runs depends
 * on the type of the reference used. The enums at the end give plain integer values for priority,
 * sensitivity and importance.
 */
namespace JalvoVan.Std.Interop.Microsoft.cdosys {
    using System;
    using System.Runtime.InteropServices;

    #pragma warning disable CS1591

    [System.Runtime.InteropServices.GuidAttribute("CD000001-8B95-11D1-82DB-00C04FB1625D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class MessageClass : JalvoVan.Std.Interop.Microsoft.cdosys.IMessage, JalvoVan.Std.Interop.Microsoft.cdosys.Message, JalvoVan.Std.Interop.Microsoft.cdosys.IDataSource, JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart {
        /// <summary>
        /// SpecialName marks this as a property accessor rather than an ordinary method. It hands a
        /// Configuration interface pointer to the COM object under dispatch id 127. The parameter
        /// is marshaled as UnmanagedType.Interface, so the object passes by reference as a COM
        /// interface and its data is not copied field by field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        public virtual extern void let_Configuration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] JalvoVan.Std.Interop.Microsoft.cdosys.Configuration pConfiguration);
        
        /// <summary>
        /// URL, Reference and ReferenceType are required. UserName and Password are optional. The
        /// part that results comes back as an IBodyPart interface pointer, which lets the caller
        /// work on it through that interface. Dispatch ids 150 onward run in sequence through the
        /// message operations that follow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart AddRelatedBodyPart([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Reference, [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.cdosys.CdoReferenceType ReferenceType, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Takes one required URL with optional credentials and returns the attachment as an
        /// IBodyPart. The IBodyPart form lets the caller use the same part operations here as for
        /// any other part, such as GetFieldParameter or the content stream getters further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(151)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart AddAttachment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Flags carries a DefaultParameterValue of cdoSuppressNone. A C# caller that omits it
        /// therefore passes that member instead of zero by accident. UserName and Password stay
        /// optional after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        public virtual extern void CreateMHTMLBody([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(JalvoVan.Std.Interop.Microsoft.cdosys.CdoMHTMLFlags.cdoSuppressNone)] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.cdosys.CdoMHTMLFlags Flags, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Returns a Message interface rather than void. The caller gets an object to fill in and
        /// act on, and this object is not changed in place by any managed code. Like every
        /// InternalCall member here without PreserveSig, a failing COM result surfaces as an
        /// exception, not as a return code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.Message Forward();
        
        /// <summary>
        /// Takes no arguments and returns nothing. Anything it needs must already be set on the COM
        /// object, for example through let_Configuration or the field accessors, before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        public virtual extern void Post();
        
        /// <summary>
        /// Has the same shape as Reply and ReplyAll: no arguments, with a Message interface
        /// returned for further work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.Message PostReply();
        
        /// <summary>
        /// Returns a Message interface under dispatch id 156. Each call marshals a fresh interface
        /// reference back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.Message Reply();
        
        /// <summary>
        /// Dispatch id 157 sits between Reply at 156 and Send at 158. Late-bound callers that
        /// invoke by id depend on those numbers staying as declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.Message ReplyAll();
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure inside the COM object is reported to
        /// the caller as an exception thrown by the interop layer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        public virtual extern void Send();
        
        /// <summary>
        /// The public GetStream is the one reached through a MessageClass reference. The IBodyPart
        /// form further down is an explicit implementation, reached only through an IBodyPart
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.ADODB.Stream GetStream();
        
        /// <summary>
        /// The result is marshaled as an IDispatch and arrives typed as object. Callers must cast
        /// it or use late binding, and the string names the interface that is asked for.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Interface);
        
        /// <summary>
        /// Unlike the members above, this and the next five members carry no DispId. Both arguments
        /// are In-only: Source crosses as a raw IUnknown pointer and InterfaceName as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Source, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string InterfaceName);
        
        /// <summary>
        /// Mirrors SaveToObject with the same parameter shape and marshaling: an IUnknown source
        /// and a BSTR interface name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OpenObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Source, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string InterfaceName);
        
        /// <summary>
        /// Every parameter after SourceURL is optional. ActiveConnection carries IDispatchConstant,
        /// so when it is omitted the runtime passes a wrapped null IDispatch instead of a missing
        /// value. SaveTo and SaveToContainer give CreateOptions no default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceURL, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.CompilerServices.IDispatchConstantAttribute()] object ActiveConnection, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.ConnectModeEnum Mode, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.RecordCreateOptionsEnum CreateOptions, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.RecordOpenOptionsEnum Options, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Open takes the same seven parameters as SaveTo. Its CreateOptions, however, has a
        /// DefaultParameterValue of -1 cast to RecordCreateOptionsEnum, so an omitted argument
        /// sends -1 rather than 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceURL, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.CompilerServices.IDispatchConstantAttribute()] object ActiveConnection, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.ConnectModeEnum Mode, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute((JalvoVan.Std.Interop.Microsoft.ADODB.RecordCreateOptionsEnum)(-1))] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.RecordCreateOptionsEnum CreateOptions, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.RecordOpenOptionsEnum Options, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Takes no arguments. Any destination must therefore already be held by the COM object
        /// from an earlier call on this same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        /// <summary>
        /// Has the same parameter list and marshaling as SaveTo. The only difference is that the
        /// first argument is named as a container URL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToContainer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ContainerURL, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.CompilerServices.IDispatchConstantAttribute()] object ActiveConnection, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.ConnectModeEnum Mode, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.RecordCreateOptionsEnum CreateOptions, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] JalvoVan.Std.Interop.Microsoft.ADODB.RecordOpenOptionsEnum Options, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// An explicit IBodyPart member with only a getter, so it is read-only and visible only
        /// through an IBodyPart reference, not through MessageClass.
        /// </summary>
        extern JalvoVan.Std.Interop.Microsoft.ADODB.Fields JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart.Fields {
            // The getter itself is the InternalCall, and the Fields collection returns as a COM
            // interface pointer.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// An explicit, read-only IBodyPart property that returns an IDataSource interface. The
        /// class also implements IDataSource directly through the Open and Save family above.
        /// </summary>
        extern JalvoVan.Std.Interop.Microsoft.cdosys.IDataSource JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart.DataSource {
            // The getter is forwarded to the COM object. Its result is marshaled as an interface
            // pointer typed IDataSource.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Index defaults to -1 through a C# optional parameter. A call such as AddBodyPart()
        /// therefore sends -1, and AddBodyPart(2) sends 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart AddBodyPart([System.Runtime.InteropServices.InAttribute()] int Index= -1);
        
        /// <summary>
        /// FileName crosses as a BSTR. The method returns nothing, so a failure to write shows up
        /// as an exception and not as a result value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Returns an ADODB Stream interface. This getter and GetDecodedContentStream share the
        /// same signature and differ only in which content form they request from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.ADODB.Stream GetEncodedContentStream();
        
        /// <summary>
        /// Returns its stream as a COM interface, like GetEncodedContentStream, under an
        /// independent InternalCall.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern JalvoVan.Std.Interop.Microsoft.ADODB.Stream GetDecodedContentStream();
        
        /// <summary>
        /// The explicit IBodyPart form of GetStream. Code holding an IBodyPart reference lands
        /// here, while code holding a MessageClass reference calls the public GetStream declared
        /// earlier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern JalvoVan.Std.Interop.Microsoft.ADODB.Stream JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart.GetStream();
        
        /// <summary>
        /// Both inputs are BSTR strings, naming a field and a parameter of that field. The result
        /// is marshaled back as a BSTR string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetFieldParameter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Parameter);
        
        /// <summary>
        /// The explicit IBodyPart counterpart of the public GetInterface. It has the same BSTR
        /// argument and the same IDispatch result marshaling, but is reached only through an
        /// IBodyPart reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        extern object JalvoVan.Std.Interop.Microsoft.cdosys.IBodyPart.GetInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Interface);
    }
    
    /// <summary>
    /// Values run from -1 to 1 around a zero midpoint. As a result, default(cdoPriorityValues) is
    /// cdoPriorityNormal.
    /// </summary>
    public enum cdoPriorityValues {
        
        /// <summary>
        /// The only negative member of all three enums, so code that treats these values as
        /// unsigned will misread it.
        /// </summary>
        cdoPriorityNonUrgent = -1,
        
        cdoPriorityNormal = 0,
        
        cdoPriorityUrgent = 1,
    }
    
    /// <summary>
    /// Members run 0 to 3. default(cdoSensitivityValues) is therefore cdoSensitivityNone.
    /// </summary>
    public enum cdoSensitivityValues {
        
        cdoSensitivityNone = 0,
        
        cdoPersonal = 1,
        
        cdoPrivate = 2,
        
        /// <summary>
        /// The highest sensitivity value, 3.
        /// </summary>
        cdoCompanyConfidential = 3,
    }
    
    /// <summary>
    /// Here the middle value is 1, not 0 as in cdoPriorityValues. Casting cdoPriorityNormal (0) to
    /// this enum gives cdoLow, and default(cdoImportanceValues) is cdoLow as well, not cdoNormal.
    /// </summary>
    public enum cdoImportanceValues {
        
        cdoLow = 0,
        
        /// <summary>
        /// The value 1 here corresponds to cdoPriorityNormal's 0, so the two enums cannot be
        /// converted into each other by a plain cast.
        /// </summary>
        cdoNormal = 1,
        
        cdoHigh = 2,
    }
}
#pragma warning restore CS1591
