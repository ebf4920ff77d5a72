namespace com.quavanex.PPRNBbase.query
{
	using System;
	using com.ms.vjsharp.cor;
	
	/// <summary> A search context defines a starting point, the root, and 
	/// properties to fetch.
	/// 
	/// </summary>
	public class PPRCriteriaContext : com.quavanex.PPRNBbase.utils.PPRXmlBase
	{
		// The root of the search.
		private com.quavanex.PPRNBbase.uid.PortalUID _root;
		
		//--------------------------------------------------------------------
		// Constructors 
		public PPRCriteriaContext(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent) : base(parent)
		{
			_root = null;
		}
		
		public PPRCriteriaContext(System.String root):base()
		{
			_root = null;
			setRoot(root);
		}
		
		public PPRCriteriaContext(com.quavanex.PPRNBbase.uid.PortalUID root):base()
		{
			_root = null;
			_root = root;
		}
		
		//-----------------------------------------------------------------------
		// Getters
		
		/// <returns> the root toString
		/// 
		/// </returns>
		virtual public System.String getRoot()
		{
			// Throws if the context was built from an ICATXml parent and no root has been set yet,
			// since _root stays null until setRoot runs.
			return _root.ToString();
		}  
		
		/// <returns> the root label
		/// 
		/// </returns>
		virtual public System.String getRootLabel()
		{
			// A null parameter table marks an old-style view id stored in the XML, so the label
			// falls back to the raw id instead of a nickname.
			java.util.Hashtable parameters = _root.extractParameters();
			System.String label = null;
			if (parameters != null)
				label = (System.String) parameters.get("Nickname");
			else
				/* case old views in xml file, like env.solid/type.file/id.123 or env.RemoteFile/type.None/id./DIRECTORY */
				label = _root.getID();
			return label;
		}  
		
		/// <returns> the root id
		/// 
		/// </returns>
		virtual public System.String getRootId()
		{
			return _root.getID();
		}
		
		/// <returns> the root uid.
		/// 
		/// </returns>
		virtual public com.quavanex.PPRNBbase.uid.PortalUID getPortalUID()
		{
			return _root;
		}
		
		//-----------------------------------------------------------------------
		// Setters
		/// <summary> Set the root of the search context
		/// 
		/// </summary>
		/// <param name="root">the root
		/// 
		/// </param>
		virtual public void  setRoot(System.String root)
		{
			// A root string that cannot be converted is not rejected: it is wrapped as a
			// remote-file directory uid so that older saved criteria still load.
			_root = com.quavanex.PPRNBbase.uid.PortalUIDServices.convertToUID(root);
			// temporaire pour compatibilite
			if (_root == null)
			{
				System.Console.Error.WriteLine("For older compatibility !!!");
				_root = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("RemoteFile", "default", root, "DIRECTORY");
			}
		}

        //-----------------------------------------------------------------------
        // Xml methodes
        //-----------------------------------------------------------------------
        public static new void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element)
		{
            com.quavanex.PPRNBbase.utils.PPRXmlBase.contributeToXmlApplication(element);
            // The "Root" XML attribute goes through getRoot/setRoot, so saving stores the uid's
            // string form and loading runs it back through setRoot's conversion and fallback.
            element.addAttribute("Root", "getRoot", "setRoot", true);            
		}
		
		public override System.Object getObject()
		{
			
			return this;
		}
		
		//--------------------------------------------------------------------
		// Standard method
		public override System.String ToString()
		{
			System.Text.StringBuilder toReturn = new System.Text.StringBuilder("(");
			// Concatenating with an empty string prints "null" for a missing root rather than
			// throwing, so ToString always works.
			toReturn.Append("" + _root);
			toReturn.Append(")");
			return toReturn.ToString();
		}  
		
		public static PPRCriteriaContext readCriteriaContext(com.quavanex.catjsystem.CATXMLNode datas)
		{
			// A missing Root attribute gives an empty string, which still passes through setRoot
			// and its fallback.
			System.String root = datas.getAttr("Root", "");			
			return new PPRCriteriaContext(root);
		}
	}
}
