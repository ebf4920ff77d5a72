// Stand-in for the PLM client (SmartGatewayHelper COM server): turns gateway objects into PLM
// objects of the in-memory store, and runs gateway scripts the host registered on the session.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayHelper
{
    [Guid("A6D8F7C1-41DD-11D2-BD22-00104B27975F")]
    public interface ISmGatewayObjectsConvertor
    {
        void Init(object gatewayLog, object gatewayMonitor);
        ISmObject GatewayObjectToSmObject(SmSession smSession, ISmGatewayObjectRaw gatewayObject, SmRecordList preferences);
    }

    [ComImport, Guid("A6D8F7C1-41DD-11D2-BD22-00104B27975F"), CoClass(typeof(SmGatewayObjectsConvertorClass))]
    public interface SmGatewayObjectsConvertor : ISmGatewayObjectsConvertor { }

    /// <summary>
    /// The class is found by name; an object with the gateway object's OBJECT_ID that exists is updated,
    /// any other is inserted. References become links of the named link class (parent this object).
    /// </summary>
    public class SmGatewayObjectsConvertorClass : SmGatewayObjectsConvertor
    {
        public void Init(object gatewayLog, object gatewayMonitor) { }

        public ISmObject GatewayObjectToSmObject(SmSession smSession, ISmGatewayObjectRaw gatewayObject, SmRecordList preferences)
        {
            ISmClass c = smSession.MetaInfo.get_SmClassByName(gatewayObject.ClassName.Replace('_', ' '));
            if (c == null) throw new COMException("Unknown class " + gatewayObject.ClassName, unchecked((int)0x80004005));
            SmGatewayAttributesRawClass a = (SmGatewayAttributesRawClass)gatewayObject.Attributes;
            int id = 0;
            foreach (KeyValuePair<string, object> v in a.Values)
                if (v.Key == "OBJECT_ID") int.TryParse(Convert.ToString(v.Value), out id);
            ISmObject o = id == 0 ? null : smSession.ObjectStore.RetrieveObject(c.ClassId, id);
            bool exists = o != null;
            if (!exists) o = smSession.ObjectStore.NewObject(c.ClassId);
            foreach (KeyValuePair<string, object> v in a.Values)
                if (v.Key != "CLASS_ID" && (v.Key != "OBJECT_ID" || !exists)) o.set_Value(v.Key, v.Key == "OBJECT_ID" ? (object)id : v.Value);
            if (exists) o.UpdateEx(smSession.ObjectStore.DefaultBehavior); else o.InsertEx(smSession.ObjectStore.DefaultBehavior);
            foreach (KeyValuePair<string, ISmGatewayObjectRaw> r in a.References)
            {
                ISmObject child = GatewayObjectToSmObject(smSession, r.Value, preferences);
                ISmClass linkClass = smSession.MetaInfo.get_SmClassByName(r.Key.Replace('_', ' '));
                if (linkClass == null) continue;
                ISmObject link = smSession.ObjectStore.NewObject(linkClass.ClassId);
                link.set_Value("CLASS_ID1", o.ClassId); link.set_Value("OBJECT_ID1", o.ObjectId);
                link.set_Value("CLASS_ID2", child.ClassId); link.set_Value("OBJECT_ID2", child.ObjectId);
                link.InsertEx(smSession.ObjectStore.DefaultBehavior);
            }
            return o;
        }
    }

    public interface ISmGatewayScriptHelper { void RunScript(string scriptName, SmStrings strings, SmSession session); }

    [ComImport, Guid("A6D8F7C2-41DD-11D2-BD22-00104B27975F"), CoClass(typeof(SmGatewayScriptHelperClass))]
    public interface SmGatewayScriptHelper : ISmGatewayScriptHelper { }

    /// <summary>Runs the script registered in the session's services under "Script:" + its name.</summary>
    public class SmGatewayScriptHelperClass : SmGatewayScriptHelper
    {
        public void RunScript(string scriptName, SmStrings strings, SmSession session)
        {
            Action<ISmStrings, ISmSession> script = session.GetService("Script:" + scriptName) as Action<ISmStrings, ISmSession>;
            if (script == null) throw new COMException("Script " + scriptName + " not found", unchecked((int)0x80004005));
            script(strings, session);
        }
    }
}
