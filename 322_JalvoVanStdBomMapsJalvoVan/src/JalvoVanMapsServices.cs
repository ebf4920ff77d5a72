/*
 * Supplies the mapping editor's services from the PLM client: a service registry keyed by type,
 * mapping of dialog results, node and link types drawn from the session's class metadata, icons
 * read from disk, and formats taken from session preferences. The node and link providers share
 * Classes, which splits every class by whether its ClassType falls in the link range, so each
 * class lands in exactly one of the two lists. The session and GUI store sit in public static
 * fields shared by the whole process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Model.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Bom.Maps.JalvoVan
{
    /// <summary>The services of the mapping actions, by interface; the services reach the PLM client through the static session and GUI store.</summary>
    public class JalvoVanServiceFactory : IServiceFactory
    {
        /// <summary>
        /// Static, so these fields are not per factory: any assignment replaces them for every
        /// instance.
        /// </summary>
        public static ISmSession smSession;
        public static ISmGUIStore guiStore;
        /// <summary>
        /// Keyed by Type. GetService returns null for an unregistered type, and registering a type
        /// a second time replaces the earlier service.
        /// </summary>
        private readonly Hashtable services = new Hashtable();

        public IBomService GetService(Type serviceType) { return (IBomService)services[serviceType]; }

        public void RegisterService(Type serviceType, IBomService service) { services[serviceType] = service; }
    }

    /// <summary>Turns the button the user pressed in a PLM message dialog into a ConfirmationResult.</summary>
    public abstract class BaseConfirmationService
    {
        public abstract ConfirmationResult Confirm();

        /// <summary>
        /// MrCancel, and any result not listed, becomes Cancel.
        /// </summary>
        protected ConfirmationResult GetConfirmationResult(ModalResultEnum modalResult)
        {
            switch (modalResult)
            {
                case ModalResultEnum.MrYes: return ConfirmationResult.Yes;
                case ModalResultEnum.MrNo: return ConfirmationResult.No;
                case ModalResultEnum.MrOK: return ConfirmationResult.OK;
            }
            return ConfirmationResult.Cancel;
        }
    }

    /// <summary>The node types a mapping may use: the data model's classes that are not links.</summary>
    public class JalvovanNodeTypeProvider : INodeTypesProvider
    {
        private readonly ISmSession smSession;
        private readonly JalvoVanNodeTypeFactory nodeTypeFactory;

        public JalvovanNodeTypeProvider(ISmSession smSession, INodeTypeFactory nodeTypeFactory)
        {
            this.smSession = smSession;
            // The cast throws InvalidCastException for any other INodeTypeFactory implementation.
            this.nodeTypeFactory = (JalvoVanNodeTypeFactory)nodeTypeFactory;
        }

        public INodeType[] GetNodeTypes()
        {
            List<INodeType> nodeTypes = new List<INodeType>();
            // Only non-link classes are included, in the order of SmAllClasses.
            foreach (ISmClass smClass in JalvovanLinkTypeProvider.Classes(smSession, false))
                nodeTypes.Add(nodeTypeFactory.GetNodeType(smClass));
            return nodeTypes.ToArray();
        }
    }

    /// <summary>The link types of the data model (relation links and link mappings).</summary>
    public class JalvovanLinkTypeProvider : ILinkTypesProvider
    {
        private readonly ISmSession smSession;
        private readonly JalvoVanNodeTypeFactory nodeTypeFactory;

        public JalvovanLinkTypeProvider(ISmSession smSession, INodeTypeFactory nodeTypeFactory)
        {
            this.smSession = smSession;
            this.nodeTypeFactory = (JalvoVanNodeTypeFactory)nodeTypeFactory;
        }

        public INodeType[] GetLinkTypes()
        {
            List<INodeType> linkTypes = new List<INodeType>();
            // Each link class is wrapped with the shared factory rather than being resolved
            // through GetNodeType.
            foreach (ISmClass smClass in Classes(smSession, true))
                linkTypes.Add(new JalvoVanLinkNodeType(smClass, nodeTypeFactory));
            return linkTypes.ToArray();
        }

        internal static List<ISmClass> Classes(ISmSession smSession, bool links)
        {
            List<ISmClass> classes = new List<ISmClass>();
            ISmClasses all = ((ISmMetaInfo)smSession.MetaInfo).SmAllClasses;
            for (int i = 0; i < all.Count; i++)
            {
                ClassTypeEnum type = all[i].ClassType;
                // Relies on the enum's numeric order: every ClassType from SM_CLASS_LINK through
                // SM_CLASS_TYPE_ATTACHMENT_LINK, inclusive, counts as a link.
                bool isLink = type >= ClassTypeEnum.SM_CLASS_LINK && type <= ClassTypeEnum.SM_CLASS_TYPE_ATTACHMENT_LINK;
                if (isLink == links) classes.Add(all[i]);
            }
            return classes;
        }
    }

    /// <summary>The mapping editor's icons, read from Icons\&lt;name&gt;.ico under the client's home directory (none when missing).</summary>
    public class JalvoVanMappingIconFactory : IMappingIconFactory
    {
        private readonly string homeDirectory;

        public JalvoVanMappingIconFactory(string homeDirectory) { this.homeDirectory = homeDirectory; }

        public object GetIcon(string iconName)
        {
            // A home of "C:\Client" and name "Part" gives C:\Client\Icons\Part.ico. A null home
            // gives the relative Icons\Part.ico, which resolves against the current directory.
            string path = Path.Combine(Path.Combine(homeDirectory ?? "", "Icons"), iconName + ".ico");
            // Creates a new Icon on every call, and the caller owns it.
            return File.Exists(path) ? new Icon(path) : null;
        }
    }

    /// <summary>The date format and unit effectivity pattern of the user's session preferences.</summary>
    public class JalvoVanBOMFormats : IBomFormats
    {
        private readonly IConfiguration configuration;
        private readonly ISmSessionUtil smSessionUtil;

        public JalvoVanBOMFormats(IConfiguration configuration, ISmSessionUtil smSessionUtil)
        {
            this.configuration = configuration;
            this.smSessionUtil = smSessionUtil;
        }

        public string DateFormat
        {
            get
            {
                // A null session utility, or an empty preference, falls back to the culture's
                // short date pattern, such as M/d/yyyy under en-US.
                string format = smSessionUtil == null ? null : smSessionUtil.CurrentSessionPreference("BOM", "DateFormat");
                return string.IsNullOrEmpty(format) ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : format;
            }
        }

        public string UnitEffectivityPattern
        {
            // A missing preference becomes an empty string, never null.
            get { return smSessionUtil == null ? "" : smSessionUtil.CurrentSessionPreference("BOM", "UnitEffectivityPattern") ?? ""; }
        }
    }
}
