// Electronic-signature core (missing from the checkout): the admin settings, kept as objects of the
// "Admin Setting" class (section, subject and the VALUE_n fields of Globals).
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Solutions.ElectronicSignature
{
    public class csAdminFunctions
    {
        private ISmSession m_smSession;

        public csAdminFunctions(ISmSession smSession)
        {
            m_smSession = smSession;
        }

        private ISmClass AdminSettingClass
        {
            get { return m_smSession.MetaInfo.get_SmClassByName(Globals.ADMIN_SETTING_CLASS); }
        }

        private ISmRecordList Query(string section, string subject)
        {
            ISmQuery q = m_smSession.ObjectStore.NewQuery();
            q.QueryDefinition.Roles.Add(AdminSettingClass.ClassId, "F");
            q.QueryDefinition.Where.Add(string.Empty, Globals.VBS_SECTION, "=", section, false, "F");
            if (subject != null)
                q.QueryDefinition.Where.Add("AND", Globals.VBS_SUBJECT, "=", subject, false, "F");
            q.RunEx(Globals.Silent ?? m_smSession.ObjectStore.DefaultBehavior);
            return q.QueryResult;
        }

        /// <summary>The settings of the section and subject, one record a setting.</summary>
        public ISmRecordList GetSettingValues(string section, string subject, bool systemLevel, long userId)
        {
            return Query(section, subject);
        }

        /// <summary>Adds one setting of the section and subject per record, with the record's values.</summary>
        public void AddSettingValues(string section, string subject, bool systemLevel, int userId, ISmRecordList values)
        {
            for (int i = 0; i < values.RecordCount; i++)
            {
                ISmObject setting = m_smSession.ObjectStore.NewObject(AdminSettingClass.ClassId);
                setting.set_Value(Globals.VBS_SECTION, section);
                setting.set_Value(Globals.VBS_SUBJECT, subject);
                ISmRecord record = values.GetRecord(i);
                for (int h = 0; h < values.HeaderCount; h++)
                {
                    string name = values.Headers.ItemByIndex(h).Name;
                    setting.set_Value(name, record.get_Value(name));
                }
                setting.InsertEx(Globals.Silent ?? m_smSession.ObjectStore.DefaultBehavior);
            }
        }

        /// <summary>Deletes the settings of the section whose values equal every value of the record.</summary>
        public void DeleteSettings(string section, bool systemLevel, int userId, ISmRecord values)
        {
            ISmRecordList settings = Query(section, null);
            for (int i = 0; i < settings.RecordCount; i++)
            {
                ISmRecord setting = settings.GetRecord(i);
                bool same = true;
                for (int h = 0; h < values.Headers.Count && same; h++)
                {
                    string name = values.Headers.ItemByIndex(h).Name;
                    same = Convert.ToString(setting.get_Value(name)) == Convert.ToString(values.get_Value(name));
                }
                if (same)
                    m_smSession.ObjectStore.ObjectFromData(setting, true).DeleteEx(Globals.Silent ?? m_smSession.ObjectStore.DefaultBehavior);
            }
        }
    }
}
