/*
 * Uses a COM session to fetch what the SolidWorks add-in needs: localized texts, the
 * custom-property name mapped to the description attribute, and name pairs for two property group
 * types. The session is found or started once and kept in a static field that every instance
 * shares. The integration store, the NLS helper and the property results are built on first use
 * and cached on each instance. Public methods read the private lazy properties, which call the
 * Get* helpers. When the session yields no store, lookups return an empty string or an empty
 * collection.
 */
using System;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmIntegrationTools;

namespace JalvoVan.Solutions.ZENREBEX.SolidWorks
{
	/// <summary>
	/// Wraps the JalvoVan lookups for SolidWorks: session, integration store, NLS texts and
	/// property mappings. Each of these is created on first use and cached on this instance.
	/// </summary>
	public class  ZENREBEXJalvoVanUtil
    {
		#region Constant Declarations

        private const string NM_SOLIDWORKS  = "SolidWorks";
        private const string ZENREBEX_3D = "3D";
        private const string ZENREBEX_DRAWING = "Drawing";
        private const string ZENREBEX_CUSTOM_PROPERTIES = "ZENREBEX Custom";
        private const string ZENREBEX_CONFIGURATION_SPECIFIC_PROPERTIES = "ZENREBEX Configuration Specific";
        private const string SW_PART = "part";
        private const string SW_ASSEMBLY = "assembly";
        private const string DIALOG_CONTROL_NAME = "DLGSHORTDESCRIPTION";
        private const string DEFAULT_DIALOG_TITLE = "Short Description";
        /// <summary>
        /// {0} receives Environment.NewLine, which makes a blank line, and {1} receives the
        /// localized document type. The text is passed to the message lookup as the default.
        /// </summary>
        private const string DEFAULT_SHORT_DESCRIPTION_PROMPT = "Enter a short general description." + "{0}{0}" +
            "This description should be common to all configurations of this {1}.";
        
        /// <summary>
        /// Message numbers looked up in ZENREBEXErrorNameSpace.
        /// </summary>
        private const short SW_PART_NLS_CODE = 3;
        private const short SW_ASSEMBLY_NLS_CODE = 2;
        private const short SHORT_DESCRIPTION_PROMPT_NLS_CODE = 1;

        /// <summary>
        /// Namespace for error messages.
        /// </summary>
        public const string ZENREBEXErrorNameSpace 	= "jalvovan.std.NLS.Errors.ZENREBEX"; 

        /// <summary>
        /// Namespace for control internationalization messages.
        /// </summary>
        public const string ZENREBEXControlNameSpace = "jalvovan.std.NLS.Controls.ZENREBEX";

        
        #endregion Constant Declarations

        #region Fields

        /// <summary>
        /// Looked up once and shared by all helpers of the add-in, the input box's own included.
        /// </summary>
        private static ISmSession mSmSession;
        /// <summary>
        /// These are per instance and filled lazily by the properties of the same name; once set
        /// they are never cleared.
        /// </summary>
        private ISmIntegrationStore mSmIntegrationStore;
        private JalvoVanNLS mJalvoVanNLS;

        /// <summary>
        /// These are null until first built; after that the same collections are returned on every
        /// call.
        /// </summary>
        protected NameValueCollection mCustomPropertyPairs;
        protected NameValueCollection mConfigurationSpecificPropertyPairs;

        /// <summary>
        /// Empty means "not looked up yet". A lookup that finds no mapping also leaves it empty, so
        /// that case is searched again on every call.
        /// </summary>
        private string mShortDescriptionProperty = string.Empty;

        #endregion Fields
    
        #region Constructors / Destructors

        public ZENREBEXJalvoVanUtil()
		{
		}

        #endregion Constructors / Destructors

        #region Private Methods

        /// <summary>
        /// Retrieves the ZENREBEX SmIntegrationStore.
        /// </summary>
        /// <returns>The ZENREBEX SmIntegrationStore.</returns>
        private ISmIntegrationStore GetSmIntegrationStore()
        {
            // This local hides the static field; reading the SmSession property is what creates
            // the session on first use.
            ISmSession mSmSession = SmSession; 

            if( mSmSession == null )
            {
                return null;
            }

            // The as-cast gives null when the service is missing or is not an ISmIntegrationStore;
            // callers treat null as "no store".
            return mSmSession.GetService( "SmIntegrationTool.SmIntegrationStore" ) as ISmIntegrationStore; 
        }

        /// <summary>
        /// Retrieves the module session. First, the module session is retrieved (or created) from the SmApplication.
        /// </summary>
        private ISmSession GetSmSession()
        {
            /// Get references to the applcation window and the engine.
            ISmApplication mSmApplication = null; 
            
            // Attempt to get currently open SmApplication			
            try
            {
                // GetActiveObject throws when no instance is registered as running; the empty
                // catch turns that into the null check below.
                mSmApplication = (ISmApplication) Marshal.GetActiveObject( "JalvoVan.SmApplication" );
            }
            catch{}
                
            // If no SmApplication is open then start one
            if( mSmApplication == null )
            {
                // A failure to start JalvoVan throws to the caller.
                mSmApplication = (ISmApplication) Activator.CreateInstance(Type.GetTypeFromProgID( "JalvoVan.SmApplication" ) );
            }
      
            // The session returned is the one at index siConstSession of the engine's session
            // collection.
            return mSmApplication.Engine.Sessions[ SmSessionEnum.siConstSession ];                            
        }

        /// <summary>
        /// Builds one pair per group that has at least one property: the key is the group name and
        /// the value is the name of its first property. Groups with no properties are skipped. For
        /// example, group A with properties [x, y] and group B with none give the single pair A →
        /// x. NameValueCollection keeps insertion order, and a repeated group name adds a second
        /// value under the same key.
        /// </summary>
        private NameValueCollection GetPropertyPairs( ISmPropertyGroupType propertyGroupType )
        {
            NameValueCollection mPropertyPairs = 
                new NameValueCollection( propertyGroupType.Groups.Count );

            for( int i = 0; i < propertyGroupType.Groups.Count; i++ )
            {
                ISmPropertyGroup mPropertyGroup = propertyGroupType.Groups[ i ]; 

                if( mPropertyGroup.Properties.Count > 0 )
                {
                    mPropertyPairs.Add( mPropertyGroup.Name, mPropertyGroup.Properties[ 0 ].Name );
                    Trace.WriteLine( mPropertyPairs.GetKey( mPropertyPairs.Count - 1 ) + "::" + 
                        mPropertyPairs.Get( mPropertyPairs.Count - 1 ) );                    
                }
            }

            return mPropertyPairs;
        }

        /// <summary>
        /// Searches groups, then their properties, then each property's class mappings, in index
        /// order. It returns the name of the group that owns the first property whose mapping
        /// attribute name equals attributeName (a case-sensitive ==), or string.Empty if nothing
        /// matches. Every group and property visited is written to Trace.
        /// </summary>
        private string GetMappedAttributeProperty( ISmPropertyGroupType propertyGroupType, string attributeName )
        {			 
            for( int i = 0; i < propertyGroupType.Groups.Count; i++ )
            {
                ISmPropertyGroup mPropertyGroup = propertyGroupType.Groups[ i ]; 
                Trace.WriteLine( mPropertyGroup.Name );

                for( int j = 0; j < mPropertyGroup.Properties.Count; j++ )
                {
                    ISmGroupProperty mGroupProperty = mPropertyGroup.Properties[ j ]; 
                   Trace.WriteLine( mGroupProperty.Name );

                    for( int k = 0; k < mGroupProperty.Mappings.Count; k++ )
                    {
                        ISmClassMapping mClassMapping = mGroupProperty.Mappings[ k ]; 

                        if( mClassMapping.Attribute.Name == attributeName )
                        {
                            Trace.WriteLine( mGroupProperty.Group.Name );
                            return mGroupProperty.Group.Name; 
                        }
                    }
                }
            }
    			
            return string.Empty;
        }

        #endregion Private Methods

        #region Properties

        /// <summary>
        /// Obtained once and kept for the life of the add-in.
        /// </summary>
        private ISmSession SmSession
        {
            get
            {
                // The result is stored in the static field, so a session made by one instance is
                // reused by all instances.
                if( mSmSession == null )
                {
                    mSmSession = GetSmSession();
                }

                return mSmSession;
            }
        }

        private ISmIntegrationStore SmIntegrationStore
        {
            get
            {
                if( mSmIntegrationStore == null )
                {
                    mSmIntegrationStore = GetSmIntegrationStore();
                }
 
                return mSmIntegrationStore;
            }
        }

        private JalvoVanNLS JalvoVanNLS
        {
            get
            {
                // When no session is available, the NLS helper is built with its parameterless
                // constructor instead. What that helper then returns is decided inside its own
                // library.
                if ( mJalvoVanNLS == null )
                {
                    ISmSession mSmSession = SmSession; 

                    if( mSmSession != null)
                    {
                        mJalvoVanNLS = new JalvoVanNLS( mSmSession );
                    }
                    else
                    {
                        mJalvoVanNLS = new JalvoVanNLS();
                    }
                }

                return mJalvoVanNLS;
            }
        }
        #endregion Properties
       
        /// <summary>
        /// Gets the Short Description property mapped to the JalvoVan attribute "TDM_DESCRIPTION"
        /// Returns String.Empty if the property is not found.
        /// </summary>
        /// <returns>The Short Description property or String.Empty</returns>
        public string GetShortDescriptionProperty()
        {	
            // The lookup runs only while the cached value is empty; a found name is returned
            // straight away on later calls.
            if( mShortDescriptionProperty.Length == 0 )
            {
                ISmIntegrationStore mSmIntegrationStore = SmIntegrationStore; 

                if( mSmIntegrationStore == null )
                {
                    return string.Empty;
                }

                // Group types are requested for the application name "SolidWorks", and the
                // ZENREBEX_CUSTOM_PROPERTIES type is then taken from them by name.
                ISmPropertyGroupTypes mPropertyGroupTypes = 
                    mSmIntegrationStore.GetGroupTypesForApplication( NM_SOLIDWORKS );
    			
                // Only the "ZENREBEX Custom" group type is searched.
                this.mShortDescriptionProperty = 
                    GetMappedAttributeProperty( mPropertyGroupTypes.ItemByName( ZENREBEX_CUSTOM_PROPERTIES ), 
                    "TDM_DESCRIPTION" );                
            }

            return mShortDescriptionProperty;
        }

        public NameValueCollection GetCustomPropertyPairs()
        {
            if( mCustomPropertyPairs == null )
            {
                ISmIntegrationStore mSmIntegrationStore = SmIntegrationStore;

                if(mSmIntegrationStore == null)
                {
                    // The empty collection is not cached, so a later call tries the store again.
                    return new NameValueCollection();
                }

                ISmPropertyGroupTypes mPropertyGroupTypes = 
                    mSmIntegrationStore.GetGroupTypesForApplication( NM_SOLIDWORKS );

                // Keys are custom group names and values are the first property of each group; the
                // drawing copy step reads them in exactly that order.
                mCustomPropertyPairs = GetPropertyPairs( mPropertyGroupTypes.ItemByName( ZENREBEX_CUSTOM_PROPERTIES ) );                   
            }

            return mCustomPropertyPairs;
        }
        
        public NameValueCollection GetConfigurationSpecificPropertyPairs()
        {
            if( mConfigurationSpecificPropertyPairs == null )
            {
                ISmIntegrationStore mSmIntegrationStore = SmIntegrationStore;
      
                if(mSmIntegrationStore == null)
                {
                    return new NameValueCollection();
                }
 
                ISmPropertyGroupTypes mPropertyGroupTypes = 
                    mSmIntegrationStore.GetGroupTypesForApplication( NM_SOLIDWORKS );

                mConfigurationSpecificPropertyPairs = 
                    GetPropertyPairs( mPropertyGroupTypes.ItemByName( ZENREBEX_CONFIGURATION_SPECIFIC_PROPERTIES ) );
            }

            return mConfigurationSpecificPropertyPairs;
        }

        /// <summary>
        /// "assembly" and "part" become localized names, with the English word passed as the
        /// default text. Any other input comes back unchanged, and null comes back as null. For
        /// example, "part" looks up message SW_PART_NLS_CODE in ZENREBEXErrorNameSpace.
        /// </summary>
        public string GetDocumentType( string documentType )
        {
            switch( documentType )
            {
                case( SW_ASSEMBLY ):
                    documentType = JalvoVanNLS.GetErrorMessage( ZENREBEXErrorNameSpace, SW_ASSEMBLY_NLS_CODE,
                         SW_ASSEMBLY, null ); 
                    break;
                case( SW_PART ):
                    documentType = JalvoVanNLS.GetErrorMessage( ZENREBEXErrorNameSpace, SW_PART_NLS_CODE,
                        SW_PART, null );   
                    break;
            }

            return documentType; 
        }

        public string GetShortDescriptionDialogPrompt( string documentType )
        {
            // Environment.NewLine and documentType are the format arguments for the {0} and {1}
            // placeholders of the prompt.
            return JalvoVanNLS.GetErrorMessage( ZENREBEXErrorNameSpace, SHORT_DESCRIPTION_PROMPT_NLS_CODE, 
                    DEFAULT_SHORT_DESCRIPTION_PROMPT, Environment.NewLine, documentType );	
        }

        public string GetControlCaption( string nameSpaceUri, string controlName, string controlText )
        {
            return JalvoVanNLS.GetControlCaption( nameSpaceUri, controlName, controlText );
        }

        /// <summary>
        /// The standard namespaces come from the NLS helper, and reading them can create the
        /// session. The ZENREBEX ones return the constants with no lookup.
        /// </summary>
        public string StdControlNameSpaceURI 
        {
            get
            {
                return JalvoVanNLS.ControlNameSpace;
            }
        }

        public string ZENREBEXControlNameSpaceURI
        {
            get
            {
                return ZENREBEXControlNameSpace;
            }
        }

        public string StdErrorNameSpaceURI
        {
            get
            {
                return JalvoVanNLS.ErrorNameSpace;
            }
        }

        public string ZENREBEXErrorNameSpaceURI
        {
            get
            {
                return ZENREBEXErrorNameSpace;
            }
        }
    }
}
