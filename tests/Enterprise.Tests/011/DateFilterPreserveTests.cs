/*
 * Checks how a saved per-user date range becomes the date effectivity filter of a class. Each test
 * writes values into the session config under a key built from the class id, optionally extended
 * by product and view ids. It then reads them back through DateFilterPreserve for the Part class
 * and product 7. The constructor must define class 12 first, because the node type factory is
 * built from the session's meta info and Read looks Part up by name.
 */
using System;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Filters.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part011
{
    public class DateFilterPreserveTests
    {
        private readonly SmSessionClass session = new SmSessionClass();
        private readonly JalvoVanNodeTypeFactory types;

        public DateFilterPreserveTests()
        {
            session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            types = new JalvoVanNodeTypeFactory(session.MetaInfo);
        }

        private IDateEffectivityDefinition Read(JalvoVan.Std.Data.Interfaces.IProductView view = null)
        {
            DateFilterPreserve preserve = new DateFilterPreserve(session, new FilterFormats("dd/MM/yyyy", "###"));
            // With no view the keys read are under Tree Filter-12; with product 7 and view 3 they
            // are under Tree Filter-12-7-3, as the second test shows.
            return (IDateEffectivityDefinition)preserve.GetValue(types.GetNodeTypeByName("Part"), new JalvoVanProduct(7), view);
        }

        [Fact]
        public void TheUsersSavedDateRangeBecomesTheDateFilterOfTheClass()
        {
            session.ConfigObject.Values[@"$User\Tree Filter-12\DateFrom"] = "2024-01-01";
            session.ConfigObject.Values[@"$User\Tree Filter-12\DateUntil"] = "2024-06-30";
            session.ConfigObject.Values[@"$User\Tree Filter-12\AllowOverLapping"] = "Yes";

            IDateEffectivityDefinition filter = Read();

            Assert.Equal(DateEffectivityOptionsEnum.Range, filter.DateOptions);
            Assert.Equal(new DateTime(2024, 1, 1), filter.DateFrom);
            Assert.Equal(new DateTime(2024, 6, 30), filter.DateTo);
            Assert.True(filter.AllowOverlapping);
            Assert.False(filter.IsEmpty());
        }

        [Fact]
        public void AProductViewReadsItsOwnKeysAndEqualDatesMeanOneDate()
        {
            session.ConfigObject.Values[@"$User\Tree Filter-12\DateFrom"] = "2020-01-01";
            // The class-only DateFrom is also set, so the assertions prove that the view's own
            // keys win over it.
            session.ConfigObject.Values[@"$User\Tree Filter-12-7-3\DateFrom"] = "2024-03-05";
            session.ConfigObject.Values[@"$User\Tree Filter-12-7-3\DateUntil"] = "2024-03-05";

            IDateEffectivityDefinition filter = Read(new JalvoVanProductView("View", 3));

            // Equal from and until values give the single-date option rather than a range, and
            // with no AllowOverLapping key the flag reads false.
            Assert.Equal(DateEffectivityOptionsEnum.Date, filter.DateOptions);
            Assert.Equal(new DateTime(2024, 3, 5), filter.DateFrom);
            Assert.False(filter.AllowOverlapping);
        }

        [Fact]
        public void CurrentDateWinsOverSavedDatesAndNothingSavedIsNoFilter()
        {
            Assert.Equal(DateEffectivityOptionsEnum.NoFilter, Read().DateOptions);
            Assert.True(Read().IsEmpty());

            session.ConfigObject.Values[@"$User\Tree Filter-12\DateFrom"] = "2024-01-01";
            session.ConfigObject.Values[@"$User\Tree Filter-12\DateUntil"] = "2024-02-01";
            // CurrentDate set to Yes overrides the saved range, so the filter starts today.
            session.ConfigObject.Values[@"$User\Tree Filter-12\CurrentDate"] = "Yes";
            IDateEffectivityDefinition filter = Read();
            Assert.Equal(DateEffectivityOptionsEnum.Now, filter.DateOptions);
            Assert.Equal(DateTime.Today, filter.DateFrom.Date);
        }
    }
}
