/*
 * Checks that profile-card data sources turn a PLM object's class definitions into tabbed control
 * metadata. A view source is built from a document and its folder link. It yields one tab per
 * class, each holding a table whose rows pair an attribute label with an input chosen by the
 * attribute's data type, and its data is keyed by each input's data member. An update source built
 * by the factory yields editable inputs. The factory refuses an object whose class id has no
 * definition. xUnit creates a new instance for each test, so every test starts from a fresh `plm`
 * session.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.MetaInfo.Controls;
using Xunit;

namespace Enterprise.Tests.Part139
{
    public class ProfileCardMetaInfoTests
    {
        private readonly VcPlm plm = new VcPlm();

        [Fact]
        public void ViewCardLaysOutATabATableAndARowAnAttribute()
        {
            ISmObject document;
            // AddDocument returns the link and hands back the document through the out parameter.
            // The view source takes both, and the test expects its tabs in the order Document,
            // then Contains.
            ISmObject link = plm.AddDocument("Spec", 12, out document);
            IProfileCardDataSource source = new ViewDataSource(document, link);

            ITabsetInfo tabs = source.ProfileCardDataInfo.ControlsInfo;
            Assert.Equal(2, tabs.Tabs.Count);
            Assert.Equal(new[] { "Document", "Contains" }, new[] { tabs.Tabs[0].Text, tabs.Tabs[1].Text });
            ITableInfo table = (ITableInfo)tabs.Tabs[0].Controls[0];
            // There is one row per Document attribute in definition order: NAME, PAGES, RELEASED.
            // Row 1 is therefore PAGES, an integer shown in a read-only integer box, and row 0's
            // text box takes NAME's length of 40.
            Assert.Equal(3, table.Rows.Count);
            ITableRowInfo pages = table.Rows[1];
            Assert.Equal("PAGES", ((ILabelInfo)pages.Cells[0].Controls[0]).Text);
            INumberTextBoxInfo number = (INumberTextBoxInfo)pages.Cells[1].Controls[0];
            Assert.Equal(NumberValidationDataType.Integer, number.ValidationDataType);
            Assert.True(number.ReadOnly);
            Assert.IsAssignableFrom<IDatePickerInfo>(table.Rows[2].Cells[1].Controls[0]);
            Assert.Equal(40, ((ITextBoxInfo)table.Rows[0].Cells[1].Controls[0]).MaxLength);

            IEditableControlInfo qty = (IEditableControlInfo)((ITableInfo)tabs.Tabs[1].Controls[0]).Rows[0].Cells[1].Controls[0];
            IDictionary<string, object> data = (IDictionary<string, object>)source.GetData();
            // GetData keys each value by the input's first data member. The link's QTY reads 12
            // and the document's NAME reads "Spec".
            Assert.Equal(12, data[qty.DataMembers[0]]);
            Assert.Equal("Spec", data[((IEditableControlInfo)table.Rows[0].Cells[1].Controls[0]).DataMembers[0]]);
        }

        [Fact]
        public void UpdateCardInputsAreEditable()
        {
            ISmObject document;
            plm.AddDocument("Spec", 12, out document);
            IProfileCardDataSource source = new ProfileCardDataSourceFactory().CreateUpdateDataSource(document);
            ITableInfo table = (ITableInfo)source.ProfileCardDataInfo.ControlsInfo.Tabs[0].Controls[0];
            Assert.False(((IEditableControlInfo)table.Rows[0].Cells[1].Controls[0]).ReadOnly);
        }

        [Fact]
        public void ObjectOfAnUnknownClassIsRefused()
        {
            ArgumentException e = Assert.Throws<ArgumentException>(() => new ProfileCardDataSourceFactory().CreateViewDataSource(plm.Session.ObjectStore.NewObject(77)));
            Assert.Contains("77", e.Message);
        }
    }
}
