/*
 * Builds read-only attribute panels for an object. It either hands the work to an object-specific
 * layout found by the object's PortalUID, or lays the attributes out itself on a grid of two
 * attributes per row, each shown as a caption label plus a value widget. renderAttrsInFrame is the
 * entry point; defaultRenderAttrsInFrame calls renderAttrInFrame for each attribute, which in turn
 * calls renderAttrValueInFrame. Values that convert to a PortalUID become navigation links whose
 * callback stores the target in the session and stacks a properties document for it.
 */
namespace com.quavanex.PPRNBregistry.admin {

    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBregistry.services;
    using com.quavanex.PPRNBregistry.services.layout;
    using com.quavanex.PPRNBregistry.services.icon;
    using com.quavanex.PPRNBregistry.services.naming;
    using System;
    using GC = com.quavanex.catjdialog.GC;

    public class PPRAttrLayoutUtils {
        /// <summary>
        /// Callback target for the links created in renderAttrValueInFrame; the PortalUID
        /// registered with the callback arrives as iData.
        /// </summary>
        public class ObjectRefCallbackHandler {
            public virtual void onObjectNavigation(CATDialog iDialog, CATNotification iNotification, System.Object iData)
            {
                CATSession session = iDialog.getSession();
                PortalUID[] portalUIDs = new PortalUID[1];
                portalUIDs[0] = (PortalUID)iData;
                // The UID is stored as a one-element array under the session property PortalUIDs
                // before stacking, so the property already holds it when the stack call passes
                // that property name.
                session.setVolatileProperty("PortalUIDs", portalUIDs);
                // Stack to pprPropertiesOpen PortalUIDs
                CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
                documentManager.stack("pprPropertiesOpen", "PortalUIDs");
            } // end method onObjectNavigation
        }

        public static void renderAttrsInFrame(CATSession iSession, PPRObjectModelIF iObjModel, PPRAttributesDefinitionIF iAttrModel, CATFrame iFrame) {
            // When a layout is found for the object's PortalUID, it replaces the default grid
            // entirely.
            PPRObjectLayoutIF layoutUtils = PPRObjectLayoutServices.getObjectLayout(iSession, iObjModel.getPortalUID());
            if (layoutUtils!=null) {
                layoutUtils.renderAttrsInFrame(iSession, iObjModel, iAttrModel, iFrame);
            }
            else {
                defaultRenderAttrsInFrame(iSession, iObjModel, iAttrModel, iFrame);
            }
        }

        public static void defaultRenderAttrsInFrame(CATSession iSession, PPRObjectModelIF iObjModel, PPRAttributesDefinitionIF iAttrModel, CATFrame iFrame) {
            // A null attribute model counts as zero attributes, so nothing is rendered and no
            // column is made resizable.
            int attrsCount = (iAttrModel!=null)?iAttrModel.getAttributesCount():0;
            if (attrsCount > 0) {
                // Renders attributes
                int displayedAttrCount = 0;
                for (int i = 0; i < attrsCount; i++) {
                    // The position comes from the count of attributes actually shown, not from i,
                    // so a skipped attribute leaves no gap; for example, the fourth shown
                    // attribute (count 3) goes to row 1, column 1.
                    int row = displayedAttrCount / 2;
                    int column = displayedAttrCount % 2;
                    if ( renderAttrInFrame(iSession, iObjModel, iAttrModel, iFrame, i, row, column) ) {
                        displayedAttrCount++;
                    }
                }
                // Each attribute uses two grid columns, the label at 2*column and the value at
                // 2*column+1, so grid columns 1 and 3 are the two value columns.
                iFrame.setColumnResizable(1, 1); // Resizable
                iFrame.setColumnResizable(3, 1); // Resizable
            }
        }

        /// <summary>
        /// Returns false and adds nothing when the attribute has no name or no internal name;
        /// otherwise it adds a label and a value widget at the given cell and returns true.
        /// </summary>
        public static bool renderAttrInFrame(CATSession iSession, PPRObjectModelIF iObjModel, PPRAttributesDefinitionIF iAttrModel, CATFrame iFrame, int iIndex, int iRow, int iColumn) {
            PPRNLSStringIF attrName = iAttrModel.getAttributeName(iIndex);
            if (attrName!=null) {
                String attrInternalName = attrName.getInternalName();
                if (attrInternalName != null) {
                    // Attr title
                    CATMessageCatalog catal = iSession.getMessageCatalog();
                    String attrTitle = (catal!=null)?catal.get("PPRAttributesCriteriaView", "AttrTitle"):null;
                    String nlsTest = iSession.getEnv().getValue("CATNlsTest", "0").Trim();
                    bool inNLSTest = nlsTest.Equals("1");
                    // The catalog template is replaced by the plain {0}: pattern when it is
                    // missing or when the CATNlsTest environment value is 1.
                    if ((attrTitle==null) || inNLSTest) {
                        attrTitle = "{0}:";
                    }
                    String attrNLSName = attrName.getNLSName(iSession);
                    if (attrNLSName==null) {
                        attrNLSName = attrInternalName;
                    }
                    // Attr value
                    Object attrValue = null;
                    // Translatable attributes take the object's display value, and others take the
                    // internal value; both are looked up by internal name.
                    if ( iAttrModel.isAttributeValueTranslatable(iIndex) ) {
                        attrValue = iObjModel.getObjectAttributeValue(attrInternalName);
                    }
                    else {
                        attrValue = iObjModel.getObjectAttributeInternalValue(attrInternalName);
                    }
                    int attrType = iAttrModel.getAttributeType(iIndex);
                    String attrStringValue = PPRAttrValueUtils.getAttrStringValue(iSession, attrType, attrValue);
                    // An empty string replaces a null converted value, so the value widget is
                    // still created.
                    if (attrStringValue==null) {
                        attrStringValue = "";
                    }

                    // For column 1 and row 2, the label goes to grid x 2 and the value to grid x
                    // 3, both on row 2.
                    GC labelGC = new GC(2 * iColumn + 0,iRow, 1, 1, 1, 0);
                    GC valueGC = new GC(2 * iColumn + 1, iRow, 1, 1, 1, 1);
                    CATLabel attrLabel = new CATLabel(iFrame, "Label" + iIndex, 3);
                    // The NLS name, or the internal name when there is none, fills {0}; with the
                    // fallback template, a name Size becomes Size:.
                    attrLabel.setTitle(java.text.MessageFormat.format(attrTitle, new Object[] { attrNLSName }));
                    
                    iFrame.setConstraints(attrLabel, labelGC);

                    renderAttrValueInFrame(iSession, iFrame, valueGC, attrType, attrStringValue);
                    return true;
                } // end if (attrName != null)
            }
            return false;
        }

        /// <summary>
        /// Chooses the widget from the attribute type and the string value, places it with iGC and
        /// returns it.
        /// </summary>
        public static CATDialog renderAttrValueInFrame(CATSession iSession, CATFrame iFrame, GC iGC, int iAttrType, String iAttrNLSValue) {
            String wgtID = CATPrivate.getFreeChildrenName(iFrame, "Value");
            CATDialog wgt = null;
            PortalUID uid = null;
            // Only type 32 values are tried as PortalUIDs; a type 32 value that does not convert
            // falls through to the long-text branch, not to the type 11 branch.
            if (iAttrType == 32) {
                uid = PortalUIDServices.convertToUID(iAttrNLSValue);
            }
            if (uid!=null) {
                // Internal value is an OPSS component, a field with a link should be created
                CATLink link = new CATLink(iFrame, wgtID);
                // Name
                String name = PPRObjectNameServices.getObjectName(iSession, uid);
                // No icon is set when the object's adapter does not support list icons.
                String image = !PPRObjectIconServices.isListIconSupported(iSession, uid.getAdapter()) ? null : PPRObjectIconServices.getIconName(iSession, uid);
                // Type
                String typeName = PPRObjectNameServices.getTypeName(iSession, uid);
                // The title falls back to the UID's type when no object name is found, and the
                // tooltip falls back to an empty string when no type name is found.
                link.setTitle(name!=null?name:uid.getType());
                link.setImage( image );
                link.setTooltip(typeName==null?"":typeName);
                // The UID is passed as callback data, which onObjectNavigation receives as iData.
                link.addCallback(link.getNavigateNotification(), new ObjectRefCallbackHandler(), "onObjectNavigation", uid);
                wgt = link;
            }
            else if (iAttrType == 11) {
                CATLiveLabel label = new CATLiveLabel(iFrame, wgtID);
                label.setTitle(iAttrNLSValue);
                // The same string serves as both the shown title and the key of the live label.
                label.setKey(iAttrNLSValue);
                wgt = label;
            }
            else {
                // Internal value is not a component, an label formatted, is created)
                CATLongText label = new CATLongText(iFrame, wgtID);
                label.setTitle(iAttrNLSValue);
                wgt = label;
            }
            iFrame.setConstraints(wgt, iGC);
            return wgt;
        }
} // end of class PPRAttrLayoutUtils

}
