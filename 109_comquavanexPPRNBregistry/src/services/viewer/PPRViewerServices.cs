namespace com.quavanex.PPRNBregistry.services.viewer {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.io;
    using java.lang;
    using java.util;

    /// <summary>
    /// Cette classe permet de gerer les differents services relatifs aux formats visualisables.
    /// </summary>
    public partial class PPRViewerServices {
        /// <summary>
        /// Used only when the format file fails to load. It is a public static that is never set
        /// here, so it must be assigned before that path runs.
        /// </summary>
        public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
        /// <summary>
        ///Format type 3D;
        /// </summary>
        public const int FORMAT_TYPE_3D = 1;

        /// <summary>
        ///Format type 2D;
        /// </summary>
        public const int FORMAT_TYPE_2D = 2;

        /// <summary>
        ///Format type ASM;
        /// </summary>
        public const int FORMAT_TYPE_ASM = 4;

        /// <summary>
        ///Format unknown type;
        /// </summary>
        public const int FORMAT_TYPE_UNKNOWN = 0;

        /// <summary>
        ///Format compatible Windows;
        /// </summary>
        public const string FORMAT_OS_WINDOWS = "Windows";

        /// <summary>
        ///Format compatible Unix;
        /// </summary>
        public const string FORMAT_OS_UNIX = "Unix";

        /// <summary>
        ///Format compatible All;
        /// </summary>
        public const string FORMAT_OS_ALL = "All";

        /// <summary>
        /// Retourne la liste des extensions 3D supportees par les viewers.
        /// <br><b>Role:</b> Retourne la liste des extensions 3D supportees par les viewers a partir du
        /// fichier de configuration "3DViewerMTSettings".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <returns>la liste des extensions 3D supportees par les viewers</returns>
        [JavaFlags(25)]
        public static Vector getListOfSupported3DExtensions(com.quavanex.catjsystem.CATSession iSession) {
            // The 3D lookups pass 5 and the 2D lookups pass 2. The matching is*Extension calls
            // must pass the same values to stay consistent with these lists.
            return getListOfSupportedExtensions(iSession, "3DViewerMTSettings", null, 5);
        }

        /// <summary>
        /// Retourne la liste des extensions 2D supportees par le viewer.
        /// <br><b>Role:</b> Retourne la liste des extensions 2D supportees par les viewers a partir du
        /// fichier de configuration "2DViewerMTSettings".
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <returns>la liste des extensions 2D supportees par le viewer</returns>
        [JavaFlags(25)]
        public static Vector getListOfSupported2DExtensions(com.quavanex.catjsystem.CATSession iSession) {
            return getListOfSupportedExtensions(iSession, "2DViewerMTSettings", null, 2);
        }

        /// <summary>
        /// Retourne la liste des extensions supportees a l'ouverture.
        /// <br><b>Role:</b> Retourne la liste des extensions supportees &#224; l'ouverture a partir du
        /// fichier de configuration "OpenCMDMTSettings".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <returns>la liste des extensions supportees &#224; l'ouverture</returns>
        [JavaFlags(25)]
        public static Vector getListOfSupportedOpenExtensions(com.quavanex.catjsystem.CATSession iSession) {
            StringBuffer sBuff_1;
            // This built-in XML is passed along with the settings name. It lists seven types: PDF,
            // XLS, DOC, PPT, HTML, GIF and TXT.
            sBuff_1 = new StringBuffer().append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><OpenCMDMT>").append("<MimeType value=\"PDF\"/>").append("<MimeType value=\"XLS\"/>").append("<MimeType value=\"DOC\"/>").append("<MimeType value=\"PPT\"/>").append("<MimeType value=\"HTML\"/>").append("<MimeType value=\"GIF\"/>").append("<MimeType value=\"TXT\"/>").append("</OpenCMDMT>");
            // Appending to "" only turns the buffer into a string. It does not change the content.
            return getListOfSupportedExtensions(iSession, "OpenCMDMTSettings", new StringBuffer().append("").append(sBuff_1).ToString(), 0);
        }

        /// <summary>
        /// Retourne si l'extension est 3D.
        /// <br><b>Role:</b> Retourne si l'extension est 3D en verifiant l'extension specifie est bien contenu a l'espace du fichier de configuration "3DViewerMTSettings".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iExtension">la extension a comparer a l'espace du fichier de configuration</param>
        /// <returns>true si l'extension est 3D et false dans le cas contraire</returns>
        [JavaFlags(25)]
        public static bool is3DExtension(com.quavanex.catjsystem.CATSession iSession, string iExtension) {
            return isSupportedExtension(iSession, "3DViewerMTSettings", null, 5, iExtension);
        }

        /// <summary>
        /// Retourne si l'extension est 2D.
        /// <br><b>Role:</b> Retourne si l'extension est 2D en verifiant l'extension specifie est bien
        /// contenu a l'espace du fichier de configuration "2DViewerMTSettings".
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iExtension">la extension a comparer a l'espace du fichier de configuration</param>
        /// <returns>true si l'extension est 2D et false dans le cas contraire</returns>
        [JavaFlags(25)]
        public static bool is2DExtension(com.quavanex.catjsystem.CATSession iSession, string iExtension) {
            return isSupportedExtension(iSession, "2DViewerMTSettings", null, 2, iExtension);
        }

        /// <summary>
        /// Retourne si l'extension est supportee a l'ouverture.
        /// <br><b>Role:</b> Retourne si l'extension est supportee a l'ouverture en verifiant l'extension specifie est bien contenu
        /// a l'espace du fichier de configuration "OpenCMDMTSettings".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iExtension">la extension a comparer a l'espace du fichier de configuration</param>
        /// <returns>true si l'extension est supportee a l'ouverture et false dans le cas contraire</returns>
        [JavaFlags(25)]
        public static bool isOpenExtension(com.quavanex.catjsystem.CATSession iSession, string iExtension) {
            StringBuffer sBuff_1;
            // This list must stay identical to the one in getListOfSupportedOpenExtensions, or the
            // list and the membership test will disagree.
            sBuff_1 = new StringBuffer().append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><OpenCMDMT>").append("<MimeType value=\"PDF\"/>").append("<MimeType value=\"XLS\"/>").append("<MimeType value=\"DOC\"/>").append("<MimeType value=\"PPT\"/>").append("<MimeType value=\"HTML\"/>").append("<MimeType value=\"GIF\"/>").append("<MimeType value=\"TXT\"/>").append("</OpenCMDMT>");
            return isSupportedExtension(iSession, "OpenCMDMTSettings", new StringBuffer().append("").append(sBuff_1).ToString(), 0, iExtension);
        }

        /// <summary>
        /// Retourne la liste des formats supportes par les viewers.
        /// <br><b>Role:</b> Retourne la liste des formats supportes par les viewers a partir du fichier de configuration "ViewerFormatSupport".
        /// <p>
        /// La liste des formats est cachee la premiere fois que le service est appele via la session.
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <returns>la liste des formats supportes par les viewers</returns>
        [JavaFlags(25)]
        public static Properties getViewerFormats(com.quavanex.catjsystem.CATSession iSession) {
            Properties cRet;
            string path;
            string pback;
            string propFile;
            cRet = null;
            path = "";
            pback = "";
            propFile = "";
            // A null session falls back to the current session. If there is still no session, the
            // method returns null.
            if (iSession == null) iSession = com.quavanex.catjsystem.CATSession.getCurrentSession();
            if (iSession != null) {
                try {
                    // The loaded properties are cached per session under this key. A later change
                    // to the file is not seen by a session that has already cached it.
                    cRet = (Properties)iSession.getVolatileProperty("PPRViewerServices.Formats");
                    if (cRet == null) {
                        // Uses the platform separator. On Windows the relative path becomes
                        // webviewer\ViewerFormatSupport.properties.
                        pback = System.getProperty("file.separator");
                        path = new StringBuffer().append("webviewer").append(pback).ToString();
                        propFile = new StringBuffer().append(path).append("ViewerFormatSupport.properties").ToString();
                        cRet = new com.quavanex.PPRNBbase.resource.JExtProperties(iSession.getEnv(), propFile, null);
                        // The result is cached only after a successful load. After an IOException
                        // nothing is stored, so the next call tries to load again.
                        iSession.setVolatileProperty("PPRViewerServices.Formats", cRet);
                    }
                } catch (IOException e) {
                    // The exception is logged and swallowed, and the method returns null.
                    _trace.traceException("PPRViewerServices.getViewerFormats", e);
                    System.err.println(new StringBuffer().append("PPRViewerServices.getViewerFormats").append(e.getMessage()).ToString());
                }
            }
            return cRet;
        }

        /// <summary>
        /// Retourne vrai si le format est visualisable directement sans transformation.
        /// <br><b>Role:</b> Retourne vrai si le format est visualisable directement sans transformation a partir du fichier de configuration "ViewerFormatSupport".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iExtension">l'extension du format</param>
        /// <returns>vrai si le format est visualisable directement sans transformation</returns>
        [JavaFlags(25)]
        public static bool isViewerFormatNative(com.quavanex.catjsystem.CATSession iSession, string iExtension) {
            bool cRet;
            Properties formats;
            string direct;
            cRet = false;
            if (iExtension != null) {
                formats = getViewerFormats(iSession);
                if (formats != null) {
                    // Keys are the upper-cased extension plus ".Direct". For example, "pdf" reads
                    // "PDF.Direct".
                    direct = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(iExtension)).append(".Direct").ToString());
                    // Boolean parses "true" in any case as true and any other value as false. A
                    // missing key also means false.
                    if (direct != null) cRet = new Boolean(direct).booleanValue();
                }
            }
            return cRet;
        }

        /// <summary>
        /// Retourne vrai si le format est visualisable directement sans transformation.
        /// <br><b>Role:</b> Retourne vrai si le format est visualisable directement sans transformation a
        /// partir du fichier de configuration "ViewerFormatSupport".
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iUid">l'UID du document</param>
        /// <returns>vrai si le format est visualisable directement sans transformation</returns>
        [JavaFlags(25)]
        public static bool isViewerFormatNative(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUid) {
            bool cRet;
            Properties formats;
            string type;
            string direct;
            string extension;
            cRet = false;
            if (iUid != null) {
                formats = getViewerFormats(iSession);
                // The document type is checked first. The file extension is only a fallback when
                // the type has no ".Direct" entry.
                type = iUid.getType();
                // A null type skips the extension fallback completely, even when an extension
                // exists.
                if (formats != null && type != null) {
                    direct = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(type)).append(".Direct").ToString());
                    if (direct == null) {
                        extension = iUid.getExtension();
                        if (extension != null) direct = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(extension)).append(".Direct").ToString());
                    }
                    if (direct != null) cRet = new Boolean(direct).booleanValue();
                }
            }
            return cRet;
        }

        /// <summary>
        /// Retourne vrai si le format est lisible par le viewer 3D.
        /// <br><b>Role:</b> Retourne vrai si le format est lisible par le viewer 3D
        /// via une verification sur le masque binaire de type <code>iViewerFormatType</code>
        /// a vrai.
        /// <p>
        /// </summary>
        /// <param name="iViewerFormatType">le masque binaire du type de format</param>
        /// <returns>vrai si le format est lisible par le viewer 3D</returns>
        [JavaFlags(25)]
        public static bool isViewerFormatType3D(int iViewerFormatType) {
            bool cRet;
            cRet = false;
            // Bit 0 is FORMAT_TYPE_3D. A value of 5 (3D plus assembly) passes this test.
            // FORMAT_TYPE_UNKNOWN (0) fails all three bit tests.
            cRet = (iViewerFormatType & FORMAT_TYPE_3D) == FORMAT_TYPE_3D;
            return cRet;
        }

        /// <summary>
        /// Retourne vrai si le format est lisible par le viewer 2D.
        /// <br><b>Role:</b> Retourne vrai si le format est lisible par le viewer 2D
        /// via une verification sur le masque binaire de type <code>iViewerFormatType</code>
        /// a vrai.
        /// </summary>
        /// <param name="iViewerFormatType">le masque binaire du type de format</param>
        /// <returns>vrai si le format est lisible par le viewer 2D</returns>
        [JavaFlags(25)]
        public static bool isViewerFormatType2D(int iViewerFormatType) {
            bool cRet;
            cRet = false;
            // Bit 1 is FORMAT_TYPE_2D. A value of 3 is both 3D and 2D.
            cRet = (iViewerFormatType & FORMAT_TYPE_2D) == FORMAT_TYPE_2D;
            return cRet;
        }

        /// <summary>
        /// Retourne vrai si le type de format est un assemblage.
        /// <br><b>Role:</b> Retourne vrai si le format est un assemblage
        /// via une verification sur le masque binaire de type <code>iViewerFormatType</code>
        /// a vrai.
        /// <p>
        /// </summary>
        /// <param name="iViewerFormatType">le masque binaire du type de format</param>
        /// <returns>vrai si le format est un assemblage</returns>
        [JavaFlags(25)]
        public static bool isViewerFormatTypeAssembly(int iViewerFormatType) {
            bool cRet;
            cRet = false;
            // Bit 2 is FORMAT_TYPE_ASM.
            cRet = (iViewerFormatType & FORMAT_TYPE_ASM) == FORMAT_TYPE_ASM;
            return cRet;
        }

        /// <summary>
        /// Retourne OS support&#233; par le format.
        /// <br><b>Role:</b> Retourne le OS support&#233; par le format.par le format en consultant le fichier
        /// de configuration "ViewerFormatSupport".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iExtension">l'extension du format</param>
        /// <returns>le OS support&#233; par le format</returns>
        [JavaFlags(25)]
        public static string getViewerFormatOS(com.quavanex.catjsystem.CATSession iSession, string iExtension) {
            string cRet;
            Properties formats;
            cRet = null;
            if (iExtension != null) {
                formats = getViewerFormats(iSession);
                if (formats != null) cRet = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(iExtension)).append(".OS").ToString());
            }
            // When the extension is null, the formats are missing, or the key is absent, the
            // result defaults to FORMAT_OS_ALL, so it is never null.
            if (cRet == null) cRet = "All";
            return cRet;
        }

        /// <summary>
        /// Retourne OS support&#233; par le format.
        /// <br><b>Role:</b> Retourne le OS support&#233; par le format.par le format en consultant le fichier
        /// de configuration "ViewerFormatSupport".
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iUid">l'UID du document</param>
        /// <returns>le OS support&#233; par le format</returns>
        [JavaFlags(25)]
        public static string getViewerFormatOS(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUid) {
            string cRet;
            Properties formats;
            string type;
            string extension;
            cRet = null;
            if (iUid != null) {
                formats = getViewerFormats(iSession);
                if (formats != null) {
                    type = iUid.getType();
                    if (type != null) {
                        // The type's ".OS" entry takes priority over the extension's entry.
                        cRet = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(type)).append(".OS").ToString());
                        if (cRet == null) {
                            extension = iUid.getExtension();
                            if (extension != null) cRet = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(extension)).append(".OS").ToString());
                        }
                    }
                }
            }
            // This fallback also covers a null UID or a null type, so the result is never null.
            if (cRet == null) cRet = "All";
            return cRet;
        }

        /// <summary>
        /// Retourne information support&#233; par le format.
        /// <br><b>Role:</b> Retourne l'information support&#233; par le format par le format en consultant le fichier
        /// de configuration "ViewerFormatSupport".
        /// <p>
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iExtension">l'extension du format</param>
        /// <returns>l'information support&#233; par le format</returns>
        [JavaFlags(25)]
        public static string getViewerFormatInfo(com.quavanex.catjsystem.CATSession iSession, string iExtension) {
            string cRet;
            Properties formats;
            cRet = null;
            if (iExtension != null) {
                formats = getViewerFormats(iSession);
                if (formats != null) cRet = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(iExtension)).append(".Info").ToString());
            }
            // Unlike the OS lookup, there is no default here: returns null when no ".Info" entry
            // exists.
            return cRet;
        }

        /// <summary>
        /// Retourne information support&#233; par le format.
        /// <br><b>Role:</b> Retourne l'information support&#233; par le format par le format en consultant le fichier
        /// de configuration "ViewerFormatSupport".
        /// </summary>
        /// <param name="iSession">la session</param>
        /// <param name="iUid">l'UID du document</param>
        /// <returns>l'information support&#233; par le format</returns>
        [JavaFlags(25)]
        public static string getViewerFormatInfo(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUid) {
            string cRet;
            Properties formats;
            string type;
            string extension;
            cRet = null;
            if (iUid != null) {
                formats = getViewerFormats(iSession);
                if (formats != null) {
                    type = iUid.getType();
                    if (type != null) {
                        // The type's ".Info" entry comes first, then the extension's. Returns null
                        // if neither exists.
                        cRet = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(type)).append(".Info").ToString());
                        if (cRet == null) {
                            extension = iUid.getExtension();
                            if (extension != null) cRet = formats.getProperty(new StringBuffer().append(StringImpl.toUpperCase(extension)).append(".Info").ToString());
                        }
                    }
                }
            }
            return cRet;
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
