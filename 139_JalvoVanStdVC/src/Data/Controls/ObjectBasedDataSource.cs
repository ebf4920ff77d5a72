using System;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
    /// <summary>
    /// A profile card over one object (and the link it was reached through): its data by attribute
    /// name ("L.NAME" for the link's) and the layout of its controls: a tab a class, holding a table
    /// with one row an attribute, the attribute's name in the first cell and its input in the second.
    /// An object of a class the database does not define is refused.
    /// </summary>
    internal abstract class ObjectBasedDataSource : IProfileCardDataSource, IProfileCardDataInfo
    {
        internal const string LinkPrefix = "L.";

        private readonly ISmObject m_mainObject;
        private readonly ISmObject m_linkObject;
        private readonly ISmNode m_smNode;
        private readonly BoxTypeEnum m_boxType;
        private readonly ProfileCardMode m_mode;
        private TabsetInfo m_controlsInfo;

        protected ObjectBasedDataSource(ISmObject mainObject, ProfileCardMode mode) : this(mainObject, null, null, BoxTypeEnum.None, mode) { }

        protected ObjectBasedDataSource(ISmObject mainObject, ISmNode smNode, BoxTypeEnum boxType, ProfileCardMode mode) : this(mainObject, null, smNode, boxType, mode) { }

        protected ObjectBasedDataSource(ISmObject mainObject, ISmObject linkObject, ProfileCardMode mode) : this(mainObject, linkObject, null, BoxTypeEnum.None, mode) { }

        /// <summary>
        /// All constructors end here. The main object, and the link object when given, must have a
        /// class in the database; the node and box type may be absent.
        /// </summary>
        protected ObjectBasedDataSource(ISmObject mainObject, ISmObject linkObject, ISmNode smNode, BoxTypeEnum boxType, ProfileCardMode mode)
        {
            if (mainObject == null)
            {
                throw new ArgumentNullException("mainObject");
            }
            if (mainObject.SmClass == null)
            {
                throw new ArgumentException("Class does not exist: " + mainObject.ClassId, "mainObject");
            }
            if (linkObject != null && linkObject.SmClass == null)
            {
                throw new ArgumentException("Class does not exist: " + linkObject.ClassId, "linkObject");
            }
            m_mainObject = mainObject;
            m_linkObject = linkObject;
            m_smNode = smNode;
            m_boxType = boxType;
            m_mode = mode;
        }

        public ISmObject MainObject { get { return m_mainObject; } }
        public ISmObject LinkObject { get { return m_linkObject; } }
        public ISmNode SmNode { get { return m_smNode; } }
        public BoxTypeEnum BoxType { get { return m_boxType; } }
        public ProfileCardMode Mode { get { return m_mode; } }
        public IProfileCardDataInfo ProfileCardDataInfo { get { return this; } }

        /// <summary>The values of the attributes the controls show, by data member.</summary>
        public object GetData()
        {
            // Keys ignore case. Link attributes carry the "L." prefix, so one the link shares with
            // the main object does not overwrite it. The controls bind to the same prefixed names.
            Dictionary<string, object> data = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            Read(data, m_mainObject, string.Empty);
            if (m_linkObject != null)
            {
                Read(data, m_linkObject, LinkPrefix);
            }
            return data;
        }

        public ITabsetInfo ControlsInfo
        {
            get
            {
                // Built once on first use and then reused.
                if (m_controlsInfo == null)
                {
                    m_controlsInfo = new TabsetInfo { ID = "ProfileCard" };
                    m_controlsInfo.Tabs.Add(CreateTab(m_mainObject.SmClass, string.Empty));
                    if (m_linkObject != null)
                    {
                        m_controlsInfo.Tabs.Add(CreateTab(m_linkObject.SmClass, LinkPrefix));
                    }
                }
                return m_controlsInfo;
            }
        }

        /// <summary>
        /// Service attributes are left out of both the data and the layout, so every control has a
        /// value to bind to.
        /// </summary>
        private static IEnumerable<ISmClassAttribute> Shown(ISmClass smClass)
        {
            for (int i = 0; i < smClass.Attributes.Count; i++)
            {
                ISmClassAttribute attribute = smClass.Attributes[i];
                if (!attribute.Service)
                {
                    yield return attribute;
                }
            }
        }

        private void Read(IDictionary<string, object> data, ISmObject smObject, string prefix)
        {
            foreach (ISmClassAttribute attribute in Shown(smObject.SmClass))
            {
                data[prefix + attribute.Name] = smObject.get_Value(attribute.Name);
            }
        }

        private ITabInfo CreateTab(ISmClass smClass, string prefix)
        {
            TabInfo tab = new TabInfo { ID = "tab" + smClass.Name, Name = smClass.Name, Text = smClass.ExternalName };
            TableInfo table = new TableInfo { ID = "tbl" + smClass.Name };
            tab.Controls.Add(table);
            // Tab order starts at 1 and restarts with each tab.
            short tabIndex = 0;
            foreach (ISmClassAttribute attribute in Shown(smClass))
            {
                TableRowInfo row = new TableRowInfo();
                TableCellInfo labelCell = new TableCellInfo();
                labelCell.Controls.Add(new LabelInfo { ID = "lbl" + prefix + attribute.Name, Text = attribute.ExternalName });
                TableCellInfo controlCell = new TableCellInfo();
                EditableControlInfo control = CreateControl(attribute);
                // For the link's NAME this gives ctlL.NAME bound to L.NAME, with the label
                // lblL.NAME.
                control.ID = "ctl" + prefix + attribute.Name;
                control.DataMembers.Add(prefix + attribute.Name);
                // View mode makes every control read-only; any other mode leaves them editable.
                control.ReadOnly = m_mode == ProfileCardMode.View;
                control.TabIndex = ++tabIndex;
                controlCell.Controls.Add(control);
                row.Cells.Add(labelCell);
                row.Cells.Add(controlCell);
                table.Rows.Add(row);
            }
            return tab;
        }

        /// <summary>Numbers get a number box, dates a date picker, the rest a text box as long as the attribute.</summary>
        private static EditableControlInfo CreateControl(ISmClassAttribute attribute)
        {
            switch (attribute.AttributeType)
            {
                case SmDataTypesEnum.SM_DATATYPE_INTEGER:
                case SmDataTypesEnum.dtLongInteger:
                    return new NumberTextBoxInfo { ValidationDataType = NumberValidationDataType.Integer };
                case SmDataTypesEnum.sdtFloat:
                    return new NumberTextBoxInfo { ValidationDataType = NumberValidationDataType.Double };
                case SmDataTypesEnum.smAttTypeDate:
                    return new DatePickerInfo();
                case SmDataTypesEnum.smAttTypeDateTime:
                    return new DatePickerInfo { DisplayDateTimeFormat = true };
                default:
                    // Any type not listed falls back to a text box limited to the attribute's
                    // Size.
                    return new TextBoxInfo { MaxLength = attribute.Size };
            }
        }
    }

    /// <summary>Profile card data sources of the user's objects.</summary>
    public class ProfileCardDataSourceFactory
    {
        public IProfileCardDataSource CreateViewDataSource(ISmObject smObject)
        {
            return new ViewDataSource(smObject);
        }

        public IProfileCardDataSource CreateUpdateDataSource(ISmObject smObject)
        {
            return new UpdateDataSource(smObject);
        }
    }
}
