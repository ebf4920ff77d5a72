/*
 * Builds the fixtures for the data exchange tests: sessions that share one schema, objects
 * inserted into them, adapters that load from one session and save to another, and packages
 * preloaded with parts. Every session from NewSession defines the same class ids and attribute
 * names. Source and target objects can therefore be compared by class and primary attribute.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerAdapters;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.TransferClientServer;

namespace Enterprise.Tests.Part072
{
    /// <summary>The host's part: two PLM sessions (source and target) with parts that refer to a material.</summary>
    internal static class ExchangeData
    {
        public static SmSessionClass NewSession()
        {
            SmSessionClass session = new SmSessionClass();
            // Material (101) and Part (100) are lookup classes. Their primary attributes, NAME and
            // PART_NUMBER, are the values object identifiers are built from. Part's MATERIAL is an
            // integer that refers to class 101.
            SmClassClass material = session.MetaInfoObject.DefineClass(101, "Material", "TDM_MATERIAL", ClassTypeEnum.ClassType_LookUp);
            material.AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            material.AddAttribute("DENSITY", SmDataTypesEnum.SM_DT_STRING, 10);
            material.PrimaryAttributeNames.Add("NAME");
            SmClassClass part = session.MetaInfoObject.DefineClass(100, "Part", "TDM_PART", ClassTypeEnum.ClassType_LookUp);
            part.AddAttribute("PART_NUMBER", SmDataTypesEnum.SM_DT_STRING, 40);
            part.AddAttribute("DESCRIPTION", SmDataTypesEnum.SM_DT_STRING, 80);
            part.AddAttribute("MATERIAL", SmDataTypesEnum.smTypeInteger, 4).ReferencedClassId = 101;
            part.PrimaryAttributeNames.Add("PART_NUMBER");
            return session;
        }

        /// <summary>
        /// Takes alternating attribute names and values; for example, "NAME", "Steel", "DENSITY",
        /// "7.85" sets two attributes. An odd count reads past the end of the array. Returns the
        /// new object's id, which callers pass as a MATERIAL value.
        /// </summary>
        public static int Add(SmSessionClass session, short classId, params object[] namesAndValues)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            for (int i = 0; i < namesAndValues.Length; i += 2)
                o.set_Value((string)namesAndValues[i], namesAndValues[i + 1]);
            o.InsertEx(null);
            return o.ObjectId;
        }

        public static DataExchangeControllerAdapter Adapter(ISmSession source, ISmSession target, string extraHandler = null, string[] extraClasses = null)
        {
            // The load context's Session entry is the source and the save context's Session entry
            // is the target. An extra handler is keyed by its name, with the given class names as
            // its value.
            Context load = new Context();
            load["Session"] = source;
            if (extraHandler != null)
                load[extraHandler] = extraClasses;
            Context save = new Context();
            save["Session"] = target;
            return new DataExchangeControllerAdapter(load, save);
        }

        /// <summary>A package of the parts, loaded from the adapter's source.</summary>
        public static DataExchangeController Package(string name, DataExchangeControllerAdapter adapter, params string[] partNumbers)
        {
            DataExchangeController package = new DataExchangeController(PublicDataExchangeFactoryManager.PublicDataExchangeFactory.NewPackageIdentifier(name), adapter);
            // Each GetObject loads that part into the package; the returned objects are not kept
            // here.
            foreach (string number in partNumbers)
                package.GetObject(PartId(number));
            return package;
        }

        public static IObjectIdentifier PartId(string number)
        {
            PublicDataExchangeFactory factory = PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
            return factory.NewObjectIdentifier(factory.NewClassIdentifier("Part"), new[] { "PART_NUMBER" }, new object[] { number });
        }
    }
}
