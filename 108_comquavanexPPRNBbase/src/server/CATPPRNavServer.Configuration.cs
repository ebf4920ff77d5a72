using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.server
{
    public partial class CATPPRNavServer
    {
        /**
         * The adapters the administrator enabled: the Adapter/Name entries of the setting
         * PPRNavigator.AdapterSettings (an "Adapters" XML element); every adapter found when the
         * setting is absent.
         */
        public virtual Vector getConfiguredAdapterList( CATSession iSession )
        {
            Vector result = new Vector();
            string xml = ( iSession == null ) ? null : new CATSetting( iSession.getEnv(), false ).getString( "PPRNavigator", "AdapterSettings", null );
            CATXMLNode root = ( xml == null ) ? null : CATXMLNode.createNode( new java.io.StringReader( xml ) );
            if ( root == null )
            {
                if ( _orderedAdapters != null )
                    for ( int i = 0 ; i < _orderedAdapters.Length ; i++ ) result.addElement( _orderedAdapters[i] );
                return result;
            }
            Enumeration e = root.getChildren();
            while ( e.hasMoreElements() )
            {
                CATXMLNode n = (CATXMLNode)e.nextElement();
                string name = n.tagIs( "Adapter" ) ? n.getAttr( "Name", null ) : null;
                if ( name != null && !result.contains( name ) ) result.addElement( name );
            }
            return result;
        }

        private partial class PPRAdapterAccessDefinition
        {
            /**
             * A Widget without Command names its command factory (a PPRFactoryCommandIF class)
             * in its attribute Factory.
             */
            private object getFactoryCommand( CATXMLNode node )
            {
                string className = node.getAttr( "Factory", null );
                return ( className == null ) ? null : (PPRFactoryCommandIF)CATServletManager.newInstance( className );
            }
        }
    }
}
