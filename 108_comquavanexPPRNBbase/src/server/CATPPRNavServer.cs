/*
 * Loads navigator settings from two properties files into the system Properties object, derives a
 * DocsJavaPath entry from CATInstallPath, and reads adapter description XML files into
 * PPRAdapterAccessDefinition objects keyed by adapter name. init has to run before any query,
 * because it fills _adapters and _orderedAdapters and every lookup reads them. Most queries go
 * through getAuthorizedAdapterAccessDefinition. It combines inner-adapter exclusion, the session's
 * configured list, the license and server checks in checkAdapter, and portal visibility, then
 * hands the call to the definition. Each definition maps a widget id to either a fixed command
 * string or a factory command object that decides per session, adapter, environment and type.
 */
using System;
using System.Text;

using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsylm;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.PPRNBbase.server
{
    public partial class CATPPRNavServer : CATServer
    {
        /// <summary>
        /// Copies every key of the two properties files under the pprnavigator folder into the
        /// system Properties object, adds DocsJavaPath, then builds the adapter registry. A missing
        /// file is reported and skipped; it does not stop init.
        /// </summary>
        public override void init(CATEnvironment iEnv)
        {
          _trace.traceText("Init CATPPRNavServer") ;

          // Both files write into this same object with put, which replaces existing values. A key
          // present in both files therefore ends up with the value from
          // Env3dcomNavigator.properties, because that file is read second.
          Properties properties = java.lang.System.getProperties() ;
          string separator = java.lang.System.getProperty("file.separator") ;

          string fileName1 = "pprnavigator" + separator + "PPRNavEnvironment.properties";
          {
            try
            {
              // Only java.io.IOException is caught, so any other exception raised while loading
              // leaves init before initAdapters runs and the adapter registry is never built.
              JExtProperties prop = new JExtProperties(iEnv, fileName1, null);
              Enumeration keys = prop.keys() ;
              while ( keys.hasMoreElements() )
              {
                object key = keys.nextElement() ;
                properties.put(key, prop.get(key)) ;
              }
            }
            catch (java.io.IOException)
            {
              Console.Out.WriteLine("File " + fileName1 + " not found") ;
            }
          }

          string fileName2 = "pprnavigator" + separator + "Env3dcomNavigator.properties";
          {
            try
            {
              JExtProperties prop = new JExtProperties(iEnv, fileName2, null);
              Enumeration keys = prop.keys() ;
              while ( keys.hasMoreElements() )
              {
                object key = keys.nextElement() ;
                properties.put(key, prop.get(key)) ;
              }
            }
            catch (java.io.IOException)
            {
              _trace.traceText("File " + fileName2 + " not found") ;
            }
          }

          // Builds "DocsJavaPath" from every entry of CATInstallPath.
          // For example : -DocsJavaPath=${CATInstallPath}//docs//java

          // Get CATInstallPath instruction
          string tmpInstallPaths = iEnv.getValue("CATInstallPath", "");
          _trace.traceText("CATPPRNavServer [CATInstallPath]=" + tmpInstallPaths) ;
          if (tmpInstallPaths != null)
          {
              int i = 0;
              // Splits on ';'. StringTokenizer skips empty tokens, so "A;;B" gives two entries.
              // Example: "A;B" yields "A//docs//java;B//docs//java".
              StringTokenizer st = new StringTokenizer(tmpInstallPaths,";");
              StringBuilder buf = new StringBuilder("");
              while (st.hasMoreTokens())
              {
                  string toservm = st.nextToken();
                  // The first token gets no separator and every later one is prefixed with ';', so
                  // the result never starts or ends with ';'.
                  if (i==0)
                  {
                      buf.Append(toservm);
                      buf.Append("//docs//java");
                  }
                  else
                  {
                      buf.Append(";");
                      buf.Append(toservm);
                      buf.Append("//docs//java");
                  }
                  i++;
              }
              _trace.traceText("CATPPRNavServer [DocsJavaPath]=" + buf.ToString());
              // An empty CATInstallPath produces no tokens, so DocsJavaPath is stored as the empty
              // string.
              properties.put("DocsJavaPath", buf.ToString());
          }
          else
              java.lang.System.setProperties(properties);

          // Récupérer la liste des adaptateurs.
          initAdapters(iEnv);
        }

        /**
         * Constructs the list of adapters available from the catpprnav environment
         */
        private void initAdapters( CATEnvironment iEnv )
        {
            // Starts a fresh registry on each call. If CATInstallPath is missing, _adapters stays
            // empty and _orderedAdapters keeps its previous value, which is null on the first
            // call, and getAdapterList then returns null.
            _adapters     = new Hashtable() ;
            string iInstallPaths = iEnv.getValue( "CATInstallPath", null ) ;
            if ( iInstallPaths == null )
            {
                string message = "CATPPRNavServer: Parameter " + "CATInstallPath" +
                                 " not set in environment, init failed." ;
                Console.Error.WriteLine(message) ;
                return ;
            }
            string[] adapterFiles = CATUtilities.searchFileNames( iInstallPaths, "resources/pprregistry/access", ".XMLAdapter" ) ;
            // if a selection manager is here (e.g. Workspace), 
            // do the loading first because there is an important order
            // in the implementation of widgets.
            //
            PPRAdapterAccessDefinition a = null ;
            string                n = null ;
            int i = 0 ;
            for ( i = 0 ; i < adapterFiles.Length ; i++ )
            {
                if ( _trace.isTracing( CATMonitorTraceType.CATMonitorConfigType) )
                    _trace.traceText("CATPPRNavServer.initAdapters adapters[" + i + "]=" + adapterFiles[i] ) ;
                // The table key is the Name attribute from the XML when present, otherwise the
                // value passed in. Two files declaring the same Name leave only the later one
                // registered.
                a = new PPRAdapterAccessDefinition( this, iEnv, adapterFiles[i] ) ;
                n = a.getName() ;
                if ( n != null )
                {
                    _adapters.put( n, a ) ;
                }
            }
            // Exactly one key can equal "Workspace", so when it is registered it ends up at index
            // 0. All other names follow Hashtable key enumeration order, not file order.
            Vector v = new Vector( _adapters.size() ) ;
            Enumeration adapterNames = _adapters.keys() ;
            while ( adapterNames.hasMoreElements() )
            {
                n = (string)adapterNames.nextElement() ;
                if ( n.Equals( "Workspace" ) ) v.insertElementAt( n, 0 ) ;
                else                           v.addElement( n ) ;
            }
            // Holds every registered name, inner adapters included; filtering happens only when
            // the list is queried.
            _orderedAdapters = new string[ v.size() ] ;
            v.copyInto( _orderedAdapters ) ;
        }

        /**
         * Says if this adapter is authorized for the session; a session and
         * a license manager are required.
         */
        private bool checkAdapterLicense( CATSession iSession, string iAdapter )
        {
            // Returns false when the session is null or the license server gives no manager for
            // it. Otherwise the result is true for any adapter name.
            bool result = false ;
            if ( iSession == null )
            {
                Console.Error.WriteLine( "CATPPRNavServer.checkAdapterLicense CATSession is null" ) ;
                return result ;
            }
            CATLM lm = CATLicenseServer.getLM(iSession) ;
            if ( lm == null )
            {
                Console.Error.WriteLine( "CATPPRNavServer.checkAdapterLicense LicenseManager is null" ) ;
                return result ;
            }
            CATLMContext context = CATLicenseServer.getContext( iSession ) ;
            result = true ;
            if ( _trace.isTracing( 1 ) )
              _trace.traceText("CATPPRNavServer.checkAdapterLicense(" + iAdapter + ") isAuthorized=" + result) ;
            return result ;
        }

        public virtual bool checkAdapter( CATSession iSession, string iAdapter )
        {
            // Starts from the license result; only the "Collaboration" adapter gets an extra check
            // below.
            bool result = checkAdapterLicense( iSession, iAdapter ) ;

            // Injection du test sur l'existence du CMYServicesSAStarter pour stopper l'affichage 
            // de l'adapter Collaboration de CATPPRNav

            if (result && "Collaboration".Equals(iAdapter))
            {
              // Collaboration stays available only while a server named CMYServicesSAStarter is
              // found for the session's environment and reports CATSERVER_UP. This branch runs
              // only after the license check passed, so iSession is non-null here.
              CATServer serv = CATServerManager.getServer( iSession.getEnv(), "CMYServicesSAStarter");
              if ( (serv == null) || (serv.getState() != CATServer.CATSERVER_UP ))
                result = false ;
              else 
                result = true;
              
              if ( _trace.isTracing( 1 ) )
                _trace.traceText("CATPPRNavServer.checkAdapter(" + iAdapter + ") CATServer CMYServicesSAStarter up !") ;
            }

            return result ;
        }

        /**
         * Is this adapter an "inner" shell-adapter ?
         * <br><b>Role : </b>
         * If it's the case, must not return this adapter
         * in the adapter list
         */
        public static bool isInnerAdapter(string iAdapter)
        {
          // Names are compared case-sensitively against these four fixed names; a null argument
          // gives false.
          return ( "QueryAdapter".Equals(iAdapter) ||
                   "CATSetting".Equals(iAdapter)     ||
                   "wec".Equals(iAdapter)            ||
                   "RELNAVSESSION".Equals(iAdapter)     );
        }

        private PPRAdapterAccessDefinition getAuthorizedAdapterAccessDefinition( CATSession iSession, 
                                                                                 string iAdapter,
                                                                                 Vector   iConfiguredAdapters )
        {
          // The tests run left to right and stop at the first failure, so checkAdapter and its
          // server lookup are reached only for a non-inner adapter in the configured Vector. The
          // result is null if any test fails or portal visibility rejects the definition.
          PPRAdapterAccessDefinition result = null;
          if ( ( _adapters != null )  && ( iAdapter != null )  && !isInnerAdapter(iAdapter) 
            && ( iConfiguredAdapters != null ) && iConfiguredAdapters.contains(iAdapter) && checkAdapter( iSession, iAdapter ) )
          {
            result = (PPRAdapterAccessDefinition)_adapters.get( iAdapter ) ;
            if (!checkPortalVisibility(iSession, result))
              result = null;
          }
          return result;
        }

        /**
         * Checks if this adapter definition specifies that it is only visible in
         * certain portals.
         * <br><b>Role:</b> In case of navigation panel, an adapter can
         * provide the definition of the environments in which it is
         * visible. This method return the flag <tt>true</tt> to say that
         * this adapter is authorized in the current portal (specified in
         * session) or, if no envs are provided as visible in this adapter definition
         * <br>Otherwise, return the flag <tt>false</tt> to say that this adapter
         * is not authorized in the current portal.
         * @param iSession the user session
         * @param iDef the adapter definition
         * @return authorization
         */
        private bool checkPortalVisibility(CATSession iSession, PPRAdapterAccessDefinition iDef)
        {
          // Starts as false; each branch below sets it explicitly.
          bool result = false ;

          // get session manager
          com.quavanex.catjdialog.CATSessionManager sessionManager = com.quavanex.catjdialog.CATSessionManager.getSessionManager(iSession);
          // if not null and if type is navigator type
          if ( ( sessionManager != null ) && ( (sessionManager.getSessionType() & com.quavanex.catjdialog.CATSessionManager.CATNavigatorSessionType) != 0 ) )
          {
             // get the current PPR portal
             string envName = PPRPortalServices.getCurrentPortal(iSession);
             if (envName != null)
             {
                // get authorized environments
                Enumeration environments = iDef.getSupportedPortals();
                // Example: with Portal entries A and B marked supported and current portal B, the
                // loop sets result to true. With current portal C, adapterForAllEnvs turns false
                // and result stays false. An empty or null enumeration never enters the loop, so
                // the adapter is visible in every portal.
                bool adapterForAllEnvs = true;
                if (environments != null)
                {
                   // apply restriction to all portals
                   while (environments.hasMoreElements())
                   {
                     adapterForAllEnvs = false;
                     if (envName.Equals(environments.nextElement()))
                     {
                       result = true;
                       break;
                     }
                   }
                }
                if (adapterForAllEnvs)
                   result = true;      // authorized in all portals
             }
             else
                result = true;       // nothing to check
          }
          else
          {
             result = true;         // not navigation
          }
          return result;
        }

        public virtual string[] getRawAdapters( CATSession iSession )
        {
            // Applies none of the configuration, license, portal or inner-adapter filters. It is
            // null until initAdapters has built the list.
            return _orderedAdapters;
        }

        public virtual Enumeration getAdapterList( CATSession iSession )
        {
            Enumeration result = null ;
            // Keeps _orderedAdapters order, so Workspace stays first when it passes.
            // Configuration, checkAdapter and inner-adapter exclusion are applied here, but portal
            // visibility is not.
            if ( _orderedAdapters != null )
            {
                Vector v = new Vector() ;
                Vector configured = this.getConfiguredAdapterList(iSession) ;
                for ( int i = 0 ; i < _orderedAdapters.Length ; ++i )
                {
                    // configured.contains is tested first, so the license and server checks run
                    // only for configured names.
                    if (configured.contains(_orderedAdapters[i])
                        && checkAdapter( iSession, _orderedAdapters[i]) && !isInnerAdapter(_orderedAdapters[i]) )
                    {
                        v.addElement( _orderedAdapters[i] ) ;
                    }
                }
                result = v.elements() ;
            }
            return result ;
        }

        public virtual bool isWidgetSupported( CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType )
        {
            // False when the adapter fails authorization. Otherwise the definition decides, using
            // the factory command for factory-backed widgets.
            bool result = false ;
            Vector configured = getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            if ( adapterDef != null )
            {
                result = adapterDef.supportsWidgetId( iSession, iWidgetId, iAdapter, iEnvironment, iType ) ;
            }
            return result ;
        }

        public virtual string getCommandForWidget( CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType )
        {
            // Null when the adapter is not authorized or the widget id is not declared for it.
            string result = null ;
            Vector configured = getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            if ( adapterDef != null )
            {
                result = adapterDef.getCommandForWidgetId( iSession, iWidgetId, iAdapter, iEnvironment, iType ) ;
            }
            return result ;
        }

        public virtual PPRNLSStringArrayIF getAdaptersSupportingAccessWidget( CATSession iSession, string iAccessWidgetID )
        {
            PPRNLSStringArrayIF result = null ;
            // Returns an empty array, never null, when the list is not built or no widget id is
            // given.
            if ( ( _orderedAdapters != null ) && ( iAccessWidgetID != null ) )
            {
                // parcourir tous les adapters authorisés et voir s'il y en a qui supporte
                // le widget passé en paramètre
                PPRAdapterAccessDefinition adapterDef = null ;
                // l collects adapter names and nL their display names, appended in pairs so the
                // two stay index-aligned.
                Vector l = new Vector() ;
                Vector nL = new Vector() ;
                Vector configured = this.getConfiguredAdapterList(iSession) ;
                for ( int i = 0 ; i < _orderedAdapters.Length ; ++i )
                {
                    adapterDef = getAuthorizedAdapterAccessDefinition( iSession, _orderedAdapters[i], configured ) ;
                    // The one-argument supportsWidgetId only tests whether the widget id is
                    // declared, so a factory-backed widget counts even if its factory would reject
                    // the current context.
                    if ( ( adapterDef != null ) && ( adapterDef.supportsWidgetId( iAccessWidgetID ) ) )
                    {
                        l.addElement( adapterDef.getName() ) ;
                        nL.addElement( adapterDef.getNLSName(iSession) );
                    }
                }
                result = new PPRNLSStringArray( l, nL );
            }
            return ( result == null ) ? new PPRNLSStringArray( new string[0] ) : result ;
        }

        public virtual string getMessageCatalogNameForAdapter( CATSession iSession, string iAdapter )
        {
            string result = null ;
            // Reads the registry directly, without configuration, license or portal checks. Null
            // for an unknown adapter or a definition with no MsgCatalog attribute.
            if ( ( _adapters != null ) && ( iAdapter != null ) )
            {
               PPRAdapterAccessDefinition adapterDef = (PPRAdapterAccessDefinition)_adapters.get( iAdapter ) ;
               if ( adapterDef != null )
               {
                  result = adapterDef.getMsgCatalogName() ;
               }
            }
            return result ;
        }

        public virtual string getImplPropertyForAdapter( CATSession iSession, string iAdapter, string iImplId )
        {
            // Null when the adapter is not authorized or it declares no Impl entry with that id.
            string result = null ;
            Vector configured = this.getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            if ( adapterDef != null )
            {
                result = adapterDef.getImplProperty( iImplId ) ;
            }
            return result ;
        }

        public virtual PPRNLSStringArrayIF getAdaptersSupportingAccessWidgets( CATSession iSession,
                                                                       string[] supportedAccessWidgetIDs,
                                                                       string[] excludedAccessWidgetIDs )
        {
            Vector l  = new Vector() ;
            Vector nL = new Vector() ;
            Vector supportedWidgets = null ;
            Vector excludedWidgets  = null ;
            int i = 0 ;
            // Null ids are dropped. A null or empty array leaves the filter null, which means no
            // restriction on that side.
            if ( ( supportedAccessWidgetIDs != null ) && ( supportedAccessWidgetIDs.Length > 0 ) )
            {
                supportedWidgets = new Vector( supportedAccessWidgetIDs.Length ) ;
                for (i = 0 ; i < supportedAccessWidgetIDs.Length ; ++i )
                {
                    if ( supportedAccessWidgetIDs[i] != null ) supportedWidgets.addElement( supportedAccessWidgetIDs[i] ) ;
                }
            }
            if ( ( excludedAccessWidgetIDs != null ) && ( excludedAccessWidgetIDs.Length > 0 ) )
            {
                excludedWidgets = new Vector( excludedAccessWidgetIDs.Length ) ;
                for (i = 0 ; i < excludedAccessWidgetIDs.Length ; ++i )
                {
                    if ( excludedAccessWidgetIDs[i] != null ) excludedWidgets.addElement( excludedAccessWidgetIDs[i] ) ;
                }
            }
            PPRAdapterAccessDefinition adapterDef = null ;
            string[] widgets = null ;
            Vector configured = this.getConfiguredAdapterList(iSession) ;
            for ( i = 0 ; i < _orderedAdapters.Length ; ++i )
            {
                adapterDef = getAuthorizedAdapterAccessDefinition( iSession, _orderedAdapters[i], configured ) ;
                if ( adapterDef != null )
                {
                    widgets = adapterDef.getSupportedWidgetIds() ;
                    if ( widgets != null )
                    {
                        for ( int j = 0 ; j < widgets.Length ; ++j )
                        {
                            // Example: with supported {Tree} and excluded {Search}, an adapter
                            // declaring Tree and Search is listed, because Tree passes both tests.
                            // An adapter declaring only Search is not. Exclusion removes single
                            // widgets from the test, not whole adapters.
                            if ( ( supportedWidgets == null )
                                 || ( ( supportedWidgets != null ) && ( supportedWidgets.contains( widgets[j] ) ) )
                               )
                            {
                                if ( ( excludedWidgets == null )
                                     || ( ( excludedWidgets != null ) && ( !excludedWidgets.contains( widgets[j] ) ) )
                                   )
                                {
                                    l.addElement( adapterDef.getName() ) ;
                                    nL.addElement( adapterDef.getNLSName(iSession) ) ;
                                    // Stops at the first widget that passes, so each adapter is
                                    // added at most once.
                                    break ;
                                }
                            }
                        }
                    }
                }
            }
            // Empty, not null, when no adapter matches.
            return new PPRNLSStringArray( l, nL ) ;
        }

        public virtual string[] getSupportedAccessWidgets( CATSession iSession, string iAdapter )
        {
            // Lists every declared widget id, whether it maps to a string or to a factory, without
            // asking the factory. Unauthorized adapters give an empty array.
            string[] result = null ;
            Vector configured = this.getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            if ( adapterDef != null ) result = adapterDef.getSupportedWidgetIds() ;
            return ( result == null ) ? new string[0] : result ;
        }

        public virtual string[] getSupportedAccessWidgets( CATSession iSession, string iAdapter, string iEnvironment, string iType )
        {
            string[] result = null ;
            Vector configured = this.getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            // Only widgets whose factory accepts this environment and type, plus all
            // string-command widgets, are returned. A null result from the definition becomes an
            // empty array.
            if ( adapterDef != null ) result = adapterDef.getSupportedWidgetIds( iSession, iAdapter, iEnvironment, iType ) ;
            return ( result == null ) ? new string[0] : result ;
        }

        public virtual Hashtable getSupportedAccessWidgetsWithCommand(CATSession iSession, string iAdapter)
        {
            Hashtable result = null ;
            Vector configured = this.getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            // Values are returned as stored, so factory objects can appear next to command
            // strings. Unauthorized adapters give an empty table.
            if ( adapterDef != null ) result = adapterDef.getSupportedWidgetIdsWithCommand() ;
            return ( result != null ) ? result : new Hashtable() ;
        }

        public virtual Hashtable getSupportedAccessWidgetsWithCommand(CATSession iSession, string iAdapter, string iEnvironment, string iType)
        {
            Hashtable result = null ;
            Vector configured = this.getConfiguredAdapterList(iSession) ;
            PPRAdapterAccessDefinition adapterDef = getAuthorizedAdapterAccessDefinition( iSession, iAdapter, configured ) ;
            // Every value in this table is a command string already resolved for the given
            // context.
            if ( adapterDef != null ) result = adapterDef.getSupportedWidgetIdsWithCommand( iSession, iAdapter, iEnvironment, iType ) ;
            return ( result != null ) ? result : new Hashtable() ;
        }

        public virtual CATXMLNode getSettingsLayout(CATSession iSession, string iAdapter)
        {
            CATXMLNode result = null;
            // Looks the adapter up directly, bypassing authorization. Null for an unknown adapter
            // or when its file had no SettingsLayout element.
            PPRAdapterAccessDefinition adapterDef = (PPRAdapterAccessDefinition)_adapters.get( iAdapter ) ;
            if ( adapterDef != null ) result = adapterDef.getSettingsLayout() ;
            return result;
        }

        public virtual Enumeration getSupportedPortals(CATSession iSession, string iAdapter)
        {
            Enumeration result = null;
            PPRAdapterAccessDefinition adapterDef = (PPRAdapterAccessDefinition)_adapters.get( iAdapter ) ;
            // Bypasses authorization as well. Null for an unknown adapter or a definition whose
            // file failed to parse.
            if ( adapterDef != null ) result = adapterDef.getSupportedPortals() ;
            return result;
        }

        /**
         * Ends the server.
         */
        public override void destroy()
        {
        }

        /// <summary>
        /// Adapter name to PPRAdapterAccessDefinition, filled by initAdapters.
        /// </summary>
        private Hashtable _adapters = null;
        /// <summary>
        /// Registered adapter names in presentation order, with Workspace first when present.
        /// </summary>
        private string[] _orderedAdapters = null ;
        /// <summary>
        /// A single monitor, registered under the class's full name and shared by all instances.
        /// </summary>
        private static CATIMonitor _trace = CATMonitorFactory.getInstance().register(typeof(CATPPRNavServer).FullName);

        private partial class PPRAdapterAccessDefinition
        {
            /// <summary>
            /// The server this definition was created by.
            /// </summary>
            private CATPPRNavServer _server;

            /// <summary>
            /// Resets every field, then sets _name from the argument, so getName works even if
            /// parsing fails. In that case the tables stay null, and the getters return null, false
            /// or an empty result.
            /// </summary>
            public PPRAdapterAccessDefinition(CATPPRNavServer iServer, CATEnvironment iEnv, string iName)
            {
              this._server = iServer;
              this._description = null ;
              this._name = null ;
              this._msgCatalogName = null ;
              this._widget2command = null ;
              this._implPties = null ;
              this._settingsLayout = null ;
              this._supportedPortals = null ;

              this._name = iName ;

              // Builds the relative path resources/pprregistry/access/ followed by the name and
              // ".XMLAdapter", and searches for it through the CATInstallPath entries.
              java.io.File f = CATUtilities.searchFile( iEnv.getValue( "CATInstallPath", null ), "resources/pprregistry/access/" + iName + ".XMLAdapter" );
              CATXMLNode tri = CATXMLNode.createNode( f );
              if ( tri == null )
              {
                  Console.Error.WriteLine( "CATPPRNavServer: Failed to parse adapter description file : " + f ) ;
              }
              else
              {
                  this._description = tri.getAttr( "Description", null );
                  this._name = tri.getAttr( "Name", iName );
                  this._msgCatalogName = tri.getAttr( "MsgCatalog", null );
                  this._widget2command = new Hashtable() ;
                  this._implPties = new Hashtable() ;
                  this._supportedPortals = new Vector();
                  CATXMLNode node = null ;
                  // Children are handled in document order and unknown tags are ignored. A later
                  // SettingsLayout replaces an earlier one, and a later Widget with the same Id
                  // replaces the earlier mapping.
                  Enumeration e2 = ((CATXmlDefaultNode)tri).getChildren();
                  while ( e2.hasMoreElements() )
                  {
                      node = (CATXMLNode)e2.nextElement() ;
                      if ( node.tagIs( "Widget" ) ) addWidget( node ) ;
                      else if ( node.tagIs( "Impl" ) ) addImplPty( node ) ;
                      else if ( node.tagIs( "SettingsLayout" ) ) this._settingsLayout = node;
                      else if ( node.tagIs( "Portal" ) ) addPortal( node ) ;
                  }
              }
            }

            private void addWidget( CATXMLNode node )
            {
              string id = node.getAttr( "Id", null );
              if (id != null)
              {
                // Boolean.valueOf is true only for "true", ignoring case, and a missing attribute
                // defaults to "false". Widgets not marked IsSupported="true" are never recorded.
                bool isSupported = java.lang.Boolean.valueOf( node.getAttr( "IsSupported", "false") ).booleanValue() ;
                if ( isSupported )
                {
                   // The command comes from the Command attribute first, then from
                   // getFactoryCommand for the node, then from a built-in default for four widget
                   // ids. If all of these yield null, the widget is not recorded and
                   // supportsWidgetId returns false for it.
                   object o = node.getAttr( "Command", null ) ;
                   if ( o == null ) o = getFactoryCommand( node ) ;
                   if ( o == null )
                   {
                      if ( id.Equals( "QuickSearch" ) ) 
                      {
                         o = "QuickSearch" ;
                      }
                      else if ( id.Equals( "SimpleSearch" ) )
                      {
                         o = "PPRSimpleCriteria" ;
                      }
                      else if ( id.Equals( "AdvancedSearch" ) )
                      {
                         o = "PPRAdvancedCriteria" ;
                      }
                      else if ( id.Equals( "Properties" ) )
                      {
                         o = "pprObjectProperties" ;
                      }
                   }
                   if ( o != null )
                   this._widget2command.put( id, o );
                }
              }
            }

            private void addImplPty( CATXMLNode node )
            {
                string id = node.getAttr( "Id", null );
                string value = node.getAttr( "Value", null );
                // Both Id and Value are required; an entry missing either is ignored.
                if ( id != null && value != null )
                {
                    this._implPties.put( id, value );
                    // Adds nodefactory and expansioncontroller entries, overwriting earlier Impl
                    // entries with those ids. Impl elements that appear later in the file can
                    // override them in turn.
                    if ( id.Equals( "GraphWalker" ) )
                    {
                        // SPECIFIC
                        // quand l'implémentation choisie est celle du GraphWalker,
                        // on pose deux autres propriétés
                        this._implPties.put( "nodefactory", "com.quavanex.PPRNCUINavigatorBridge.relnav.impl.GraphWalkerNodeFactory" );
                        this._implPties.put( "expansioncontroller", "com.quavanex.PPRNCUINavigatorBridge.relnav.impl.GraphWalkerExpansionController" );
                    }
                }
            }

            private void addPortal( CATXMLNode node )
            {
              string id = node.getAttr( "Id", null );
              if (id != null)
              {
                // Only Portal entries marked IsSupported="true" are recorded. If every Portal
                // entry is unsupported, the list stays empty and the adapter counts as visible in
                // all portals.
                bool isSupported = java.lang.Boolean.valueOf( node.getAttr( "IsSupported", "false") ).booleanValue() ;
                if ( isSupported )
                   this._supportedPortals.addElement( id ) ;
              }
            }

            public virtual string getDescription()
            {
                return this._description;
            }

            public virtual string getMsgCatalogName()
            {
                return this._msgCatalogName;
            }

            public virtual string getName()
            {
                return this._name;
            }

            public virtual string getNLSName(CATSession iSession)
            {
                // Looks up the key "Adapter" in the catalog named by MsgCatalog. It falls back to
                // _name when there is no session, no catalog name, no catalog or no entry.
                string result = this._name;
                if ( ( iSession != null ) && ( this._msgCatalogName != null ) )
                {
                    CATMessageCatalog mc = iSession.getMessageCatalog();
                    result = ( mc != null ) ? mc.get(this._msgCatalogName, "Adapter") : null;
                    if (result == null) result = this._name;
                }
                return result;
            }

            public virtual string[] getSupportedWidgetIds()
            {
                string[] result = null;
                if (this._widget2command != null)
                {
                    int i = 0;
                    Enumeration e = this._widget2command.keys();
                    // The array is sized to the table and filled in key enumeration order.
                    // Factory-backed widgets are included without asking the factory.
                    result = new string[this._widget2command.size()];
                    while ( e.hasMoreElements() ) result[i++] = (string)e.nextElement();
                }
                return result;
            }

            public virtual string[] getSupportedWidgetIds(CATSession iSession, string iAdapter,
                string iEnvironment, string iType )
            {
                string[] s = null;
                if (this._widget2command != null)
                {
                    Vector v = new Vector();
                    string w = null;
                    Object c = null;
                    Enumeration e = this._widget2command.keys();
                    while ( e.hasMoreElements() )
                    {
                        w = (string)e.nextElement();
                        c = this._widget2command.get(w);
                        // String commands always count, and factory objects are asked through
                        // isWidgetSupported. The method returns null, not an empty array, when
                        // nothing qualifies.
                        if (c is string) v.addElement(w);
                        else if ( (c is PPRFactoryCommandIF) && ((PPRFactoryCommandIF)c).isWidgetSupported(iSession, w, iAdapter, iEnvironment, iType) )
                            v.addElement(w);
                    }
                    if ( !v.isEmpty() )
                    {
                        s = new string[v.size()];
                        v.copyInto(s);
                    }
                }
                return s;
            }

            public virtual string getImplProperty(string iImplId)
            {
                // Null for an unknown id, a null id, or a definition whose file failed to parse.
                return ( ( this._implPties != null ) && ( iImplId != null ) ) ? (string)this._implPties.get( iImplId ) : null ;
            }

            public virtual Hashtable getSupportedWidgetIdsWithCommand()
            {
                return ( this._widget2command != null ) ? (Hashtable)this._widget2command.MemberwiseClone() : null ;
            }

            public virtual Hashtable getSupportedWidgetIdsWithCommand(CATSession iSession, string iAdapter,
                string iEnvironment, string iType)
            {
                Hashtable result = null ;
                if (this._widget2command != null)
                {
                    result = new Hashtable();
                    string w = null;
                    Object c = null;
                    Enumeration e = this._widget2command.keys();
                    while ( e.hasMoreElements() )
                    {
                        w = (string)e.nextElement();
                        c = this._widget2command.get(w);
                        // String commands are copied as they are. A factory-backed widget is
                        // resolved through getCommand only when the factory supports it, and it is
                        // left out if unsupported or if getCommand returns no string.
                        if ( c is string ) result.put( w, (string)c );
                        else if ( c is PPRFactoryCommandIF )
                        {
                            PPRFactoryCommandIF f = (PPRFactoryCommandIF)c ;
                            if ( f.isWidgetSupported( iSession, w, iAdapter, iEnvironment, iType ) )
                                c = ((PPRFactoryCommandIF)c).getCommand( iSession, w, iAdapter, iEnvironment, iType );
                            if ( c is string ) result.put( w, (string)c ) ;
                        }
                    }
                }
                return result ;
            }

            public virtual bool supportsWidgetId( string widgetId )
            {
                // Tests only whether the id is declared, without asking any factory.
                return ( this._widget2command != null ) ? this._widget2command.containsKey( widgetId ) : false ;
            }

            public virtual bool supportsWidgetId(CATSession iSession, string iWidgetId,
                string iAdapter, string iEnvironment, string iType)
            {
                bool result = false ;
                if (this._widget2command != null && iWidgetId != null)
                {
                    // An undeclared widget gives null here, which is neither type, so the result
                    // stays false.
                    Object o = this._widget2command.get(iWidgetId);
                    if ( o is PPRFactoryCommandIF )
                        result = ((PPRFactoryCommandIF)o).isWidgetSupported( iSession, 
                                 iWidgetId, iAdapter, iEnvironment, iType ) ;
                    else
                        if ( o is string ) result = true ;
                }
                return result ;
            }

            public virtual string getCommandForWidgetId(CATSession iSession, string iWidgetId,
                string iAdapter, string iEnvironment, string iType)
            {
                string result = null ;
                if ( ( this._widget2command != null ) && ( iWidgetId != null ) )
                {
                    // A factory returns its context-specific command, a string mapping is returned
                    // as it is, and an undeclared widget gives null.
                    Object o = this._widget2command.get(iWidgetId);
                    if ( o is PPRFactoryCommandIF )
                        result = ((PPRFactoryCommandIF)o).getCommand( iSession, 
                                 iWidgetId, iAdapter, iEnvironment, iType );
                    else
                        if ( o is string ) result = (string)o ;
                }
                return result ;
            }

            public virtual CATXMLNode getSettingsLayout()
            {
                return this._settingsLayout;
            }

            public virtual Enumeration getSupportedPortals()
            {
                // Null when the file failed to parse, which checkPortalVisibility treats the same
                // as an adapter visible in every portal.
                return ( this._supportedPortals != null ) ? this._supportedPortals.elements() : null;
            }

            private string _description;
            private string _name;
            private string _msgCatalogName;
            /// <summary>
            /// Widget id to either a command string or the object getFactoryCommand returned.
            /// </summary>
            private Hashtable _widget2command;
            /// <summary>
            /// Impl Id to Value, including the two entries added for GraphWalker.
            /// </summary>
            private Hashtable _implPties;
            private CATXMLNode _settingsLayout;
            /// <summary>
            /// Ids of Portal elements marked as supported.
            /// </summary>
            private Vector _supportedPortals;
        }
    }
}
