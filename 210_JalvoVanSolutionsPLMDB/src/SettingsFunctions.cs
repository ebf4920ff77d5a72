// The admin and user settings of the PLMDB solutions: records (subject, four values, a long value)
// by section, for the administrator (user -1) or one user.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Solutions.PLMDB
{
    public class SettingsFunctions
    {
        public const string SECTION = "SECTION";
        public const string USER_ID = "USER_ID";
        /// <summary>The settings table of each session (its database).</summary>
        static readonly ConditionalWeakTable<object, SmRecordList> s_tblSettings = new ConditionalWeakTable<object, SmRecordList>();
        /// <summary>
        /// This list is shared by every instance created for the same session. Each read and write
        /// in this class locks on it.
        /// </summary>
        readonly SmRecordList m_smSettings;

        public SettingsFunctions(ISmSession smSession)
        {
            // GetValue creates the list only on the first request for a key. A null session uses
            // the type object as its key, so every instance built without a session shares one
            // list. The table holds its key weakly.
            m_smSettings = s_tblSettings.GetValue((object)smSession ?? typeof(SettingsFunctions), k => NewSettingData());
        }

        static SmRecordList NewSettingData()
        {
            SmRecordList smData = new SmRecordListClass();
            // All eight fields are string headers, including USER_ID. A user id is stored as
            // decimal text, so -1 is stored as "-1", which is the text Matches compares.
            foreach (string sField in new[] { SECTION, USER_ID, Globals.VBS_SUBJECT, Globals.VBS_VALUE_1, Globals.VBS_VALUE_2, Globals.VBS_VALUE_3, Globals.VBS_VALUE_4, Globals.VBS_LONG_VALUE })
                smData.AddHeader(sField, 0, SmDataTypesEnum.SM_DATATYPE_STRING);
            return smData;
        }

        /// <summary>One empty setting record to fill and pass to SetSettingValues.</summary>
        public SmRecordList GetEmptySettingData(bool bAdmin)
        {
            // Builds a new list with the same headers, separate from the shared settings, and
            // gives it exactly one record.
            SmRecordList smData = NewSettingData();
            smData.AddRecord();
            return smData;
        }

        /// <summary>The records of the subject of the section, for the administrator or the user.</summary>
        public SmRecordList GetSettingValues(string sSection, string sSubject, bool bAdmin, long nUserId = -1)
        {
            // Administrator settings are filed under user -1, so bAdmin takes precedence over
            // nUserId. A non-admin call that keeps the default nUserId also reads the -1 records.
            return Select(sSection, sSubject, bAdmin ? -1 : nUserId);
        }

        /// <summary>Every record of the section (one a subject).</summary>
        public SmRecordList GetSettingsSection(bool bAdmin, string sSection)
        {
            // A null subject matches every subject. Only the records stored under user -1 are
            // returned.
            return Select(sSection, null, -1);
        }

        /// <summary>Replaces the records of the subject with those given.</summary>
        public void SetSettingValues(string sSection, string sSubject, bool bAdmin, long nUserId, object smValues)
        {
            lock (m_smSettings)
            {
                long nUser = bAdmin ? -1 : nUserId;
                // Records that do not match are collected before ClearValues, so they can be added
                // back in their old order. For example, replacing the administrator records of
                // subject "S" keeps the "S" record of user 5.
                List<SmRecord> lstKept = new List<SmRecord>();
                for (int i = 0; i < m_smSettings.RecordCount; i++)
                    if (!Matches(i, sSection, sSubject, nUser)) lstKept.Add(m_smSettings.GetRecord(i));
                m_smSettings.ClearValues();
                foreach (SmRecord smRecord in lstKept) m_smSettings.CatSmRecord(smRecord);
                // AddSettingValues takes the same lock again on the same thread, which a C# lock
                // allows. Other callers therefore see the removal and the additions as one step.
                AddSettingValues(sSection, sSubject, bAdmin, nUserId, smValues);
            }
        }

        /// <summary>Adds the records given to the subject.</summary>
        public void AddSettingValues(string sSection, string sSubject, bool bAdmin, long nUserId, object smValues)
        {
            // A value that is not an ISmRecordList throws InvalidCastException here. A null value
            // passes the cast and then fails when RecordCount is read.
            ISmRecordList smRecords = (ISmRecordList)smValues;
            lock (m_smSettings)
                for (int r = 0; r < smRecords.RecordCount; r++)
                {
                    int n = m_smSettings.AddRecord();
                    m_smSettings.set_ValueAsString(SECTION, n, sSection);
                    m_smSettings.set_ValueAsString(USER_ID, n, (bAdmin ? -1 : nUserId).ToString());
                    m_smSettings.set_ValueAsString(Globals.VBS_SUBJECT, n, sSubject);
                    // Only the value fields that the input has are copied. Any other field of the
                    // new record is left unset.
                    foreach (string sField in new[] { Globals.VBS_VALUE_1, Globals.VBS_VALUE_2, Globals.VBS_VALUE_3, Globals.VBS_VALUE_4, Globals.VBS_LONG_VALUE })
                        if (smRecords.Headers.HeaderExists(sField)) m_smSettings.set_ValueAsString(sField, n, smRecords.get_ValueAsString(sField, r));
                }
        }

        SmRecordList Select(string sSection, string sSubject, long nUserId)
        {
            // The caller gets a separate list with fresh headers, so it can walk the result
            // without holding the lock.
            SmRecordList smResult = NewSettingData();
            lock (m_smSettings)
                for (int i = 0; i < m_smSettings.RecordCount; i++)
                    if (Matches(i, sSection, sSubject, nUserId)) smResult.CatSmRecord(m_smSettings.GetRecord(i));
            return smResult;
        }

        bool Matches(int i, string sSection, string sSubject, long nUserId)
        {
            // Section and subject are compared ignoring case, and a null subject skips the subject
            // test. The user id is compared as exact text, so 5 matches "5" but not "05".
            return string.Equals(m_smSettings.get_ValueAsString(SECTION, i), sSection, StringComparison.OrdinalIgnoreCase)
                && (sSubject == null || string.Equals(m_smSettings.get_ValueAsString(Globals.VBS_SUBJECT, i), sSubject, StringComparison.OrdinalIgnoreCase))
                && m_smSettings.get_ValueAsString(USER_ID, i) == nUserId.ToString();
        }
    }
}
