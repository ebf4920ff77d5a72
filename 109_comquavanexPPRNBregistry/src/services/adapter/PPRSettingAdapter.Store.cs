using System;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyxmlapp;

    public partial class PPRSettingAdapter
    {
        /// <summary>
        /// The adapter's settings: the SettingsValues XML kept under its ID in the repository
        /// PPRNavigator, else (or when iDefault) the layout its adapter file declares.
        /// </summary>
        public static PPRSettingAdapter loadSettingAdapter(CATSession session, string adapterID, CATSetting settings, bool iDefault)
        {
            string xml = iDefault ? null : settings.getString(SETTING_REPO_NAME, adapterID, null);
            CATXMLNode node = xml == null ? null : CATXMLNode.createNode(new java.io.StringReader(xml));
            return new PPRSettingAdapter(adapterID, node != null ? node : getDefaultSettingAdapter(session, adapterID));
        }

        /// <summary>Puts the settings in the repository, written to its file when iSave.</summary>
        public virtual void saveSettingAdapter(CATSession session, CATSetting settings, bool iSave)
        {
            settings.setString(SETTING_REPO_NAME, _name, new CATXmlApplication().getXml(_adapterNode, false));
            if (iSave)
                settings.save(SETTING_REPO_NAME);
        }
    }
}
