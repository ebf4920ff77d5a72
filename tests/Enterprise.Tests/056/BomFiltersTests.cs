/*
 * Checks that tree-filter settings saved in a user's configuration are read back as filter
 * definitions and then converted into query conditions, all on an in-memory session with one class
 * defined. Save writes keys whose section name holds class id 12, product 7 and view 3, and Read
 * asks a preserve object for the Part type with that same product and view, so the numbers match.
 * Each conversion creates a fresh query and asks the convertor for the condition matching a
 * definition. A last test expects the BOM licence check to fail in this session.
 */
using System;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Filters.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using Xunit;

namespace Enterprise.Tests.Part056
{
    public class BomFiltersTests
    {
        private readonly SmSessionClass session = new SmSessionClass();
        private readonly INodeType partType;
        /// <summary>
        /// Formats handed to every preserve. The unit pattern reappears as the pattern of an
        /// unsaved unit filter.
        /// </summary>
        private readonly FilterFormats formats = new FilterFormats("dd/MM/yyyy", "####");

        public BomFiltersTests()
        {
            session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            session.Services["SmartCustomFilter.SmRawFilterService"] = new SmRawFilterServiceClass();
            // The node type is looked up by the class name defined just above, so it refers to
            // class 12.
            partType = new JalvoVanNodeTypeFactory(session.MetaInfo).GetNodeTypeByName("Part");
        }

        private void Save(string key, string value)
        {
            // The key lives under $User, so each value is a user-level setting in the section
            // named after class 12, product 7 and view 3.
            session.ConfigObject.Values[@"$User\Tree Filter-12-7-3\" + key] = value;
        }

        private IFilterDefinition Read(IFilterPreserve preserve)
        {
            return preserve.GetValue(partType, new JalvoVanProduct(7), new JalvoVanProductView("Design", 3));
        }

        [Fact]
        public void TheUsersSavedFiltersOfAProductViewBecomeConditionsOfThePlmQuery()
        {
            // All values are stored as strings: the revision option by name, state, phase and unit
            // bounds as digits, and the dates in ISO form.
            Save("RevisionFilter", "Latest");
            Save("StateFilter", "5");
            Save("PhaseFilter", "2");
            Save("UnitEffectivityStart", "10");
            Save("UnitEffectivitySEnd", "20");
            Save("DateFrom", "2024-01-01");
            Save("DateUntil", "2024-12-31");
            FilterDefinitionFactory factory = new FilterDefinitionFactory();
            IFilterDefinition revision = Read(new RevisionFilterPreserve(session, factory, null, formats));
            IFilterDefinition unit = Read(new UnitFilterPreserve(session, factory, null, formats));
            IFilterDefinition date = Read(new DateFilterPreserve(session, formats));

            QueryConvertor convertor = JalvoVan.Std.Bom.QueryConvertorFactory.CreateQueryConvertor(new JalvoVanConditionTypeFactory());
            IQueryDefinition query = new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore).NewQueryDefinition();
            // Each definition type must map to its own condition type, or these casts throw.
            JalvoVanRevisionQueryCondition revisionCondition = (JalvoVanRevisionQueryCondition)convertor.GetConditionFromDefinition(query, revision);
            JalvoVanUnitEffectivityQueryCondition unitCondition = (JalvoVanUnitEffectivityQueryCondition)convertor.GetConditionFromDefinition(query, unit);
            JalvoVanDateEffectivityQueryCondition dateCondition = (JalvoVanDateEffectivityQueryCondition)convertor.GetConditionFromDefinition(query, date);

            // The saved Latest option applies to both the second class and the link class. State
            // and phase arrive as the integers 5 and 2, while the unit bounds stay the strings
            // "10" and "20".
            Assert.Equal(RevisionFilterEnum.smLatestRevision, revisionCondition.SecondClassFilter.RevisionFilter);
            Assert.Equal(RevisionFilterEnum.smLatestRevision, revisionCondition.LinkClassFilter.RevisionFilter);
            Assert.Equal(5, revisionCondition.SecondClassFilter.StateID);
            Assert.Equal(2, revisionCondition.PhaseId);
            Assert.Equal("10", unitCondition.From);
            Assert.Equal("20", unitCondition.To);
            Assert.Equal(new DateTime(2024, 1, 1), dateCondition.From);
            Assert.Equal(new DateTime(2024, 12, 31), dateCondition.To);
        }

        [Fact]
        public void NoSavedUnitsGiveAnEmptyUnitFilterThatLeavesTheQueryUnrestricted()
        {
            // With nothing saved, the unit definition reports NoFilter and keeps the pattern from
            // formats. The condition built from it then has null bounds.
            IUnitEffectivityDefinition unit = (IUnitEffectivityDefinition)Read(new UnitFilterPreserve(session, new FilterDefinitionFactory(), null, formats));
            Assert.Equal(UnitEffectivityOptionsEnum.NoFilter, unit.UnitOptions);
            Assert.Equal("####", unit.UnitEffectivityPattern);

            QueryConvertor convertor = JalvoVan.Std.Bom.QueryConvertorFactory.CreateQueryConvertor(new JalvoVanConditionTypeFactory());
            IQueryDefinition query = new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore).NewQueryDefinition();
            JalvoVanUnitEffectivityQueryCondition condition = (JalvoVanUnitEffectivityQueryCondition)convertor.GetConditionFromDefinition(query, unit);
            Assert.Null(condition.From);
            Assert.Null(condition.To);
        }

        [Fact]
        public void ARevisionFilterTheUserNeverSavedShowsAllRevisions()
        {
            // Without a saved RevisionFilter the definition falls back to AllRevisions.
            IRevisionEffectivityDefinition revision = (IRevisionEffectivityDefinition)Read(new RevisionFilterPreserve(session, new FilterDefinitionFactory(), null, formats));
            Assert.Equal(RevisionEffectivityOptionsEnum.AllRevisions, revision.Options);
        }

        [Fact]
        public void TheBomLicenceIsRefusedOnTheStandIn()
        {
            // The check is expected to throw InvalidLicenseException carrying the InvalidLicense
            // message id in this session.
            JalvoVanBomLicense licence = new JalvoVanBomLicense(session, BomConstants.OptSmartBomEnterprise);
            InvalidLicenseException e = Assert.Throws<InvalidLicenseException>(() => licence.ValidateLicense());
            Assert.Equal(BomMessage.InvalidLicense, e.MessageId);
        }
    }
}
