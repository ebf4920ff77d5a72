// Stand-in for BizTalk's message interop (Microsoft.BizTalk.Message.Interop IBaseMessage, IBaseMessagePart,
// IBaseMessageContext, IBaseMessageFactory) and property bags (Microsoft.BizTalk.Component.Interop IPropertyBag):
// messages, their parts, context properties and bags kept in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.BizTalk.Message.Interop
{
    public interface IBaseMessageContext
    {
        object Read(string strName, string strNamespace);
        void Write(string strName, string strNamespace, object obj);
        void Promote(string strName, string strNamespace, object obj);
        bool IsPromoted(string strName, string strNamespace);
        int CountProperties { get; }
    }

    public interface IBaseMessagePart
    {
        Guid PartID { get; }
        Stream Data { get; set; }
        string ContentType { get; set; }
        string Charset { get; set; }
    }

    public interface IBaseMessage
    {
        Guid MessageID { get; }
        IBaseMessageContext Context { get; set; }
        IBaseMessagePart BodyPart { get; }
        string BodyPartName { get; }
        int PartCount { get; }
        void AddPart(string partName, IBaseMessagePart part, bool bBody);
        IBaseMessagePart GetPart(string partName);
        void SetErrorInfo(Exception errInfo);
        Exception GetErrorInfo();
    }

    public interface IBaseMessageFactory
    {
        IBaseMessage CreateMessage();
        IBaseMessagePart CreateMessagePart();
        IBaseMessageContext CreateMessageContext();
    }

    public class MessageFactory : IBaseMessageFactory
    {
        public IBaseMessage CreateMessage() { return new Message(CreateMessageContext()); }
        public IBaseMessagePart CreateMessagePart() { return new Part(); }
        public IBaseMessageContext CreateMessageContext() { return new Context(); }

        class Context : IBaseMessageContext
        {
            readonly Dictionary<string, object> values = new Dictionary<string, object>();
            readonly HashSet<string> promoted = new HashSet<string>();
            static string Key(string name, string ns) { return ns + "#" + name; }
            public object Read(string strName, string strNamespace) { object v; return values.TryGetValue(Key(strName, strNamespace), out v) ? v : null; }
            public void Write(string strName, string strNamespace, object obj) { values[Key(strName, strNamespace)] = obj; }
            public void Promote(string strName, string strNamespace, object obj) { Write(strName, strNamespace, obj); promoted.Add(Key(strName, strNamespace)); }
            public bool IsPromoted(string strName, string strNamespace) { return promoted.Contains(Key(strName, strNamespace)); }
            public int CountProperties { get { return values.Count; } }
        }

        class Part : IBaseMessagePart
        {
            readonly Guid id = Guid.NewGuid();
            public Guid PartID { get { return id; } }
            public Stream Data { get; set; }
            public string ContentType { get; set; }
            public string Charset { get; set; }
        }

        class Message : IBaseMessage
        {
            readonly Guid id = Guid.NewGuid();
            readonly List<KeyValuePair<string, IBaseMessagePart>> parts = new List<KeyValuePair<string, IBaseMessagePart>>();
            Exception error;
            internal Message(IBaseMessageContext context) { Context = context; }
            public Guid MessageID { get { return id; } }
            public IBaseMessageContext Context { get; set; }
            public string BodyPartName { get; private set; }
            public IBaseMessagePart BodyPart { get { return BodyPartName == null ? null : GetPart(BodyPartName); } }
            public int PartCount { get { return parts.Count; } }

            public void AddPart(string partName, IBaseMessagePart part, bool bBody)
            {
                if (GetPart(partName) != null) throw new ArgumentException("The message already has a part named " + partName);
                if (bBody && BodyPartName != null) throw new InvalidOperationException("The message already has a body part");
                parts.Add(new KeyValuePair<string, IBaseMessagePart>(partName, part));
                if (bBody) BodyPartName = partName;
            }

            public IBaseMessagePart GetPart(string partName)
            {
                foreach (var p in parts) if (p.Key == partName) return p.Value;
                return null;
            }

            public void SetErrorInfo(Exception errInfo) { error = errInfo; }
            public Exception GetErrorInfo() { return error; }
        }
    }
}

namespace Microsoft.BizTalk.Component.Interop
{
    public interface IPropertyBag
    {
        void Read(string propName, out object ptrVar, int errorLog);
        void Write(string propName, ref object ptrVar);
    }

    /// <summary>A bag of named values, as BizTalk hands an adapter its handler and location settings
    /// (the adapter's own settings as XML under "AdapterConfig"). An absent name reads as null.</summary>
    public class PropertyBag : IPropertyBag
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// A name the bag lacks gives null here and the errorLog argument is ignored. BizTalk's own
        /// bag raises ArgumentException for such a name, so adapter code usually catches that
        /// exception.
        /// </summary>
        public void Read(string propName, out object ptrVar, int errorLog) { values.TryGetValue(propName, out ptrVar); }
        public void Write(string propName, ref object ptrVar) { values[propName] = ptrVar; }
    }
}
