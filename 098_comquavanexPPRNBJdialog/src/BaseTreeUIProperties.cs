/*
 * Keeps a single UIProperties instance for the "BaseTree" property set and, while constructing it,
 * loads the tree's root list. The constructor reads the integer RootList as a count and decodes
 * entries RootList.0 through RootList.(count-1) into a Vector. It stores that Vector in _propTable
 * so the base getPropNameList enumerates it directly. It also passes the list to
 * PPRTreeRootList.loadTreeRootList with the current session's environment. An access error during
 * loading is only traced, so the instance is still created. Both static accessors are synchronized
 * on the type, so they never run at the same time.
 */
using System;
namespace com.quavanex.PPRNBJdialog
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATPPRAccessError = com.quavanex.PPRNBbase.exception.CATPPRAccessError;
	using JExtProperties = com.quavanex.PPRNBbase.resource.JExtProperties;
	using EncodeDecodeString = com.quavanex.PPRNBbase.utils.EncodeDecodeString;
	using PPRTreeRootList = com.quavanex.PPRNBregistry.services.tree.PPRTreeRootList;
	using IOException = java.io.IOException;
	using Object = java.lang.Object;
	using StringBuffer = java.lang.StringBuffer;
	using Class = java.lang.Class;
	using Vector = java.util.Vector;
	public class BaseTreeUIProperties:UIProperties
	{
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static BaseTreeUIProperties _TreeUIproperties;
		private BaseTreeUIProperties(System.String propertyName):base(propertyName)
		{
            
			_trace.println("BaseTreeUIProperties propertyName="+propertyName);
			int listSize = _properties.getIntProperty("RootList");
			_trace.println("BaseTreeUIProperties listSize="+listSize);
			Vector rootList = new Vector(listSize);
            
			for (int i = 0; i < listSize; i++)
			{
				System.String t = _properties.getProperty("RootList."+ i);
				System.String t1 = EncodeDecodeString.decode(t);
				rootList.addElement(t1);
			}
            
			// Pre-seeding the cache with a Vector makes getPropNameList("RootList") take its
			// Vector branch instead of building a Hashtable from the file.
			_propTable.put("RootList", rootList);
            
			try
			{
				PPRTreeRootList.loadTreeRootList(CATSession.getCurrentSession().getEnv(), _repoName, null, rootList);
			}
			catch (CATPPRAccessError failure)
			{
				_trace.printStackTrace(failure);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static BaseTreeUIProperties getBaseTreeUIProperties()
		{
			// Created on first request. Later calls return the same object until
			// updateBaseTreeUIProperties replaces it.
			if (_TreeUIproperties == null)
			{
				_TreeUIproperties = new BaseTreeUIProperties("BaseTree");
			}
			return _TreeUIproperties;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static BaseTreeUIProperties updateBaseTreeUIProperties()
		{
			// Always rebuilds the instance, which re-reads the properties file and reloads the
			// root list. Callers that still hold the old reference keep using the old data.
			_TreeUIproperties = new BaseTreeUIProperties("BaseTree");
			return _TreeUIproperties;
		}
	}
}
