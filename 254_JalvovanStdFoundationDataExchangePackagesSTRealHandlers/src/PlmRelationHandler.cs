// Data-exchange relation handlers (missing from the checkout, written from the calls of 072's
// adapter): a handler reads and writes the objects of the PLM classes it treats through the PLM
// session of its context (context["Session"]). The classes a handler treats are the class names
// listed under its type name in the context (a string[]); STRealHandler and STRealSaveHandler treat
// every class of the session when the context lists none for them.
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.TransferClientServer;

namespace Jalvovan.Std.Foundation.DataExchangePackages.STRealHandlers
{
    /// <summary>
    /// This one handler serves both loading and saving; the subclasses below change only
    /// TreatsAllClasses.
    /// </summary>
    public class PlmRelationHandler : ILoadRelationHandler, ISaveRelationHandler
    {
        protected readonly IContext context;
        /// <summary>
        /// The session comes from context["Session"] at construction; a Context without that entry
        /// gives null, and any other type makes the cast throw.
        /// </summary>
        protected readonly ISmSession session;

        public PlmRelationHandler(IContext context)
        {
            this.context = context;
            session = (ISmSession)context["Session"];
        }

        protected static PublicDataExchangeFactory Factory
        {
            get { return PublicDataExchangeFactoryManager.PublicDataExchangeFactory; }
        }

        /// <summary>
        /// This is consulted only when the context lists no classes under the handler's type name.
        /// </summary>
        protected virtual bool TreatsAllClasses
        {
            get { return false; }
        }

        /// <summary>
        /// The class is looked up by name, which is the class identifier's Value as a string, for
        /// example "Part".
        /// </summary>
        protected ISmClass SmClass(IClassIdentifier classIdentifier)
        {
            return session.MetaInfo.get_SmClassByName(Convert.ToString(classIdentifier.Value));
        }

        /// <summary>
        /// A class the session does not know is not treated. Otherwise the key is the runtime type
        /// name, so a STRealSaveHandler reads context["STRealSaveHandler"]. With { "Part" } only
        /// Part is treated; with no entry, STRealHandler treats every class and MetaInfoSaveHandler
        /// none.
        /// </summary>
        public virtual bool IsClassTreated(IClassIdentifier classIdentifier)
        {
            if (SmClass(classIdentifier) == null)
                return false;
            string[] classes = context[GetType().Name] as string[];
            return classes == null ? TreatsAllClasses : Array.IndexOf(classes, Convert.ToString(classIdentifier.Value)) >= 0;
        }

        /// <summary>The stored object of the class with these primary values, or null.</summary>
        protected ISmRecord Find(ISmClass smClass, string[] names, object[] values)
        {
            ISmQuery query = session.ObjectStore.NewQuery();
            // The query has a single role, F, bound to the class, and every condition refers to
            // it.
            query.QueryDefinition.Roles.Add(smClass.ClassId, "F");
            for (int i = 0; i < names.Length; i++)
                query.QueryDefinition.Where.Add(i == 0 ? string.Empty : "AND", names[i], "=", values[i], true, "F");
            query.Run();
            // When several objects match, the first record is returned.
            return query.QueryResult.RecordCount == 0 ? null : query.QueryResult.GetRecord(0);
        }

        private static string[] PrimaryNames(ISmClass smClass)
        {
            // The names follow the order of the class's PrimaryIdentifier, and ObjectIdentifierOf
            // and FindTarget pair values with them in that order.
            string[] names = new string[smClass.PrimaryIdentifier.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = smClass.PrimaryIdentifier[i].Name;
            return names;
        }

        private IObjectIdentifier ObjectIdentifierOf(ISmClass smClass, ISmRecord data)
        {
            string[] names = PrimaryNames(smClass);
            // A primary attribute missing from the record's headers gives null in its slot.
            object[] values = Array.ConvertAll(names, n => Value(data, n));
            return Factory.NewObjectIdentifier(Factory.NewClassIdentifier(smClass.Name), names, values);
        }

        private static object Value(ISmRecord data, string name)
        {
            return data.Headers.HeaderExists(name) ? data.get_Value(name) : null;
        }

        private static bool IsExchanged(ISmClassAttribute attribute)
        {
            // These are database ids; GetRelatedAttributes leaves them out of its result.
            return attribute.Name != "CLASS_ID" && attribute.Name != "OBJECT_ID";
        }

        #region ILoadRelationHandler

        /// <summary>
        /// The object's attributes (but its database ids); a reference attribute's value is the
        /// identifier of the object it refers to, and it refers to that class's first primary attribute.
        /// </summary>
        public virtual IBaseAttributesList GetRelatedAttributes(IObjectIdentifier objectIdentifier, out bool isObjectExists)
        {
            // The class must exist in the session, otherwise smClass.Attributes below throws;
            // IsClassTreated checks this.
            ISmClass smClass = SmClass(objectIdentifier.ClassIdentifier);
            ISmRecord data = Find(smClass, objectIdentifier.PrimaryAttributeNames, objectIdentifier.PrimaryValues);
            // A missing object still yields every exchanged attribute, each with a null value.
            isObjectExists = data != null;
            IBaseAttributesList result = Factory.NewBaseAttributesList();
            // The result follows the order of the class definition, not of the record's headers.
            for (int i = 0; i < smClass.Attributes.Count; i++)
            {
                ISmClassAttribute attribute = smClass.Attributes[i];
                if (!IsExchanged(attribute))
                    continue;
                object value = data == null ? null : Value(data, attribute.Name);
                IAttributeIdentifier referenced = null;
                // For a reference attribute, the stored id is replaced by the identifier of the
                // object it refers to; for example, id 7 of class Part becomes Part with that
                // object's primary names and values.
                if (data != null && attribute.ReferencedClassId != 0)
                {
                    ISmClass referencedClass = session.MetaInfo.get_SmClass((short)attribute.ReferencedClassId);
                    // This takes the referenced class's first primary attribute, so that class
                    // needs at least one.
                    referenced = Factory.NewAttributeIdentifier(Factory.NewClassIdentifier(referencedClass.Name), PrimaryNames(referencedClass)[0], null);
                    // A null id retrieves nothing and leaves the value null.
                    ISmObject referencedObject = value == null ? null : session.ObjectStore.RetrieveObject(referencedClass.ClassId, Convert.ToInt32(value));
                    value = referencedObject == null ? null : ObjectIdentifierOf(referencedClass, referencedObject.Data);
                }
                result.Add(Factory.NewBaseAttribute(Factory.NewAttributeIdentifier(objectIdentifier.ClassIdentifier, attribute.Name, referenced), value, 0));
            }
            return result;
        }

        #endregion

        #region ISaveRelationHandler

        private ISmRecord FindTarget(ISmClass smClass, IAdjustAttributesList attributes)
        {
            string[] names = PrimaryNames(smClass);
            object[] values = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // A primary attribute absent from the list leaves a null value in the query.
                IAdjustAttribute attribute = attributes[names[i]];
                values[i] = attribute == null ? null : attribute.Value;
            }
            return Find(smClass, names, values);
        }

        /// <summary>The database value of a package value: a reference becomes the id of the object it refers to.</summary>
        private object TargetValue(IAttributeIdentifier identifier, object value, out bool resolved)
        {
            // Plain values pass through as resolved. An object identifier is replaced by the found
            // object's OBJECT_ID, or by null with resolved false when no such object is stored
            // yet.
            resolved = true;
            IObjectIdentifier referenced = value as IObjectIdentifier;
            if (referenced == null)
                return value;
            ISmRecord data = Find(SmClass(referenced.ClassIdentifier), referenced.PrimaryAttributeNames, referenced.PrimaryValues);
            resolved = data != null;
            return data == null ? null : data.get_Value("OBJECT_ID");
        }

        /// <summary>Created when the database has no such object, Modified when a value differs, else NoSave.</summary>
        public virtual IAdjustedAttributesList GetAjustedAttributes(IAdjustAttributesList attributes)
        {
            ISmClass smClass = SmClass(attributes.ClassIdentifier);
            ISmRecord target = FindTarget(smClass, attributes);
            IAdjustedAttributesList result = Factory.NewAdjustedAttributesList();
            // The action starts at Created when no object matches the primary values, else at
            // NoSave, which the first differing value raises to Modified.
            SaveObjectAction action = target == null ? SaveObjectAction.Created : SaveObjectAction.NoSave;
            foreach (IAdjustAttribute attribute in attributes)
            {
                bool resolved;
                object value = TargetValue(attribute.Identifier, attribute.Value, out resolved);
                IAdjustedAttribute adjusted = Factory.NewAdjustedAttribute(attribute.Identifier, value, attribute.GroupId, false);
                // This marks a reference whose object is not stored yet.
                adjusted.CantResolveNow = !resolved;
                result.Add(adjusted);
                // Values are compared as strings, so 1 and "1" count as equal; for a reference,
                // the stored id is compared with the found OBJECT_ID. When target is null the
                // action stays Created.
                if (target != null && Convert.ToString(Value(target, attribute.Identifier.AttributeName)) != Convert.ToString(value))
                    action = SaveObjectAction.Modified;
            }
            result.SaveObjectAction = action;
            return result;
        }

        public virtual IAdjustedAttributesList GetEmptyAdjustedValues(IAdjustAttributesList attributes)
        {
            IAdjustedAttributesList result = Factory.NewAdjustedAttributesList();
            foreach (IAdjustAttribute attribute in attributes)
                result.Add(Factory.NewAdjustedAttribute(attribute.Identifier, null, attribute.GroupId, false));
            return result;
        }

        /// <summary>Creates or updates the object with the attributes' values; Destroy deletes the object they name.</summary>
        public virtual bool SaveObjectAttributes(IBaseAttributesList attributes, SaveObjectAction saveObjectAction)
        {
            // An empty list saves nothing and returns false.
            if (attributes.Count == 0)
                return false;
            // The class is taken from the first attribute, and all the attributes are written to
            // that one class.
            ISmClass smClass = SmClass(attributes[0].Identifier.ClassIdentifier);
            IAdjustAttributesList primary = Factory.NewAdjustAttributesList();
            // Every attribute is copied so that FindTarget can pick out the primary ones by name.
            foreach (IBaseAttribute attribute in attributes)
                primary.Add(Factory.NewAjustAttribute(attribute));
            ISmRecord target = FindTarget(smClass, primary);
            // Destroy returns true even when no object matched and nothing was deleted.
            if (saveObjectAction == SaveObjectAction.Destroy)
            {
                if (target != null)
                    session.ObjectStore.ObjectFromData(target, true).DeleteEx(session.ObjectStore.DefaultBehavior);
                return true;
            }
            // A found object is loaded to be changed; otherwise a new object of the class is made.
            ISmObject smObject = target == null ? session.ObjectStore.NewObject(smClass.ClassId) : session.ObjectStore.ObjectFromData(target, true);
            foreach (IBaseAttribute attribute in attributes)
                smObject.set_Value(attribute.Identifier.AttributeName, attribute.Value);
            // A new object is inserted and an existing one updated, both with the store's default
            // behavior.
            if (target == null)
                smObject.InsertEx(session.ObjectStore.DefaultBehavior);
            else
                smObject.UpdateEx(session.ObjectStore.DefaultBehavior);
            return true;
        }

        #endregion
    }

    /// <summary>Load handler of the PLM objects of any class.</summary>
    public class STRealHandler : PlmRelationHandler
    {
        public STRealHandler(IContext context) : base(context) { }
        /// <summary>
        /// With no list in the context, this handler treats every class the session knows.
        /// </summary>
        protected override bool TreatsAllClasses { get { return true; } }
    }

    /// <summary>Save handler of the PLM objects of any class.</summary>
    public class STRealSaveHandler : PlmRelationHandler
    {
        public STRealSaveHandler(IContext context) : base(context) { }
        /// <summary>
        /// With no list in the context, this handler treats every class the session knows.
        /// </summary>
        protected override bool TreatsAllClasses { get { return true; } }
    }

    /// <summary>Save handler of the data-model classes the context lists for it.</summary>
    public class MetaInfoSaveHandler : PlmRelationHandler
    {
        /// <summary>
        /// TreatsAllClasses stays false here, so only the classes listed under
        /// context["MetaInfoSaveHandler"] are treated.
        /// </summary>
        public MetaInfoSaveHandler(IContext context) : base(context) { }
    }
}
