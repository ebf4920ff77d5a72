using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	/// <summary>
	/// A query definition with its criteria<br>
	/// This object could be stored into ENOVIA database<br>
	/// </summary>
	public partial class PPRPersistencyQuery
	{
		#region Constants

		private const string COMPONENT_NAME = "PPRNBRegistry";

		/// <summary>
		/// To be created
		/// </summary>
		public const int TO_BE_CREATED = 1;

		/// <summary>
		/// To be updated
		/// </summary>
		public const int TO_BE_UPDATED = 2;

		/// <summary>
		/// To be deleted
		/// </summary>
		public const int TO_BE_DELETED = 3;

		/// <summary>
		/// Saved
		/// </summary>
		public const int SAVED = 4;

		/// <summary>
		/// To ignore
		/// </summary>
		public const int TO_IGNORE = 5;

		#endregion

		#region Class members

		private static catjsystem.catjsypersistency.CATTable _staticTable;

		// Properties presistency
		private static string[] _staticTableFields;

		#endregion

		#region Object members

		private string _id;

		private string _username;

		private string _adapterId;

		private string _queryName;

		private PPRCriteria _criteria;

		private bool _isShared;

		private int _saveStatus;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor used by the presistency manager
		/// </summary>
		public PPRPersistencyQuery()
		{
			_id = null;
			_username = null;
			_adapterId = null;
			_queryName = null;
			_criteria = null;
			_isShared = false;
			// Objects built for loading start as SAVED, so they are not written back unless their
			// status changes.
			_saveStatus = SAVED;
		}

		/// <summary>
		/// Constructor for a new query owned by the session user
		/// </summary>
		/// <param name="session">to get openning username</param>
		public PPRPersistencyQuery(catjsystem.CATSession session, string adapterId, string queryName, PPRCriteria criteria, bool isShared)
		{
			_id = null;
			_username = null;
			_adapterId = null;
			_queryName = null;
			_criteria = null;
			_isShared = false;
			_saveStatus = SAVED;
			// The owner is taken from the session user; session and its user must not be null.
			_username = session.getUser().getName();
			// A fresh UUID is generated, so each instance built this way is a distinct record,
			// even with the same name and criteria.
			_id = new catjsystem.CATUUID().ToString();
			_adapterId = adapterId;
			_queryName = queryName;	
			_criteria = criteria;
			_isShared = isShared;
		}

		#endregion
		
		#region Manage portal UID

		/// <summary>
		/// Create the UID for that object. Called by an object model service<br>
		/// </summary>
		/// <returns>portal uid of the query</returns>
		public virtual PortalUID getPortalUid()
		{
			// Type QUERYPERSIST is what PPRObjectPersistenciesModel uses to route back to a query
			// load.
			PortalUID portalUid = PortalUID.getPortalUID("QueryAdapter","PersistQuery",""+_id,"QUERYPERSIST");
			portalUid.addParameter("Nickname",_queryName);
			// Extension is "adapter-environment-type", or only the adapter id when criteria is
			// null.
			string extension = _adapterId;
			if(_criteria!=null)
				extension+="-"+_criteria.getEnvironment()+"-"+
					_criteria.getTypeName();
			portalUid.addParameter("Extension",extension);
			Console.Error.WriteLine("PPRPersistencyQuery portalUid=" + portalUid);
			return portalUid;
		}

		#endregion

		#region Manage presistency services required by interface

		/// <summary>
		/// Delete the object from the database
		/// </summary>
		/// <param name="iConnection">ENOVIA connection</param>
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		[JavaFlags(4)]
		public virtual void doDelete(string iConnection)
		{
			doDelete(_id, iConnection);
		}

		/// <summary>
		/// Store the object in ENOVIA database<br>
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		[JavaFlags(4)]
		public virtual void doUpdate(string iConnection)
		{
			// An update is a delete followed by a store under the same id; if the store fails, the
			// record has already been removed.
			this.doDelete(iConnection);
			doStore(iConnection);
		}

		#endregion

		#region Accessors

		/// <summary>
		/// Static  TableDef accessor
		/// </summary>
		[JavaFlags(12)]
		public static catjsystem.catjsypersistency.CATTable getStaticTableDef()
		{
			return _staticTable;
		}

		/// <summary>
		/// Adapter Id accessor
		/// </summary>
		public virtual string getAdapterId()
		{
			return _adapterId;
		}
		
		/// <summary>
		/// Adapter Id accessor
		/// </summary>
		public virtual void setAdapterId(string adapterId)
		{
			_adapterId = adapterId;
		}

		/// <summary>
		/// criteria accessor
		/// </summary>
		public virtual void setCriteria(PPRCriteria criteria)
		{
			_criteria = criteria;
		}

		/// <summary>
		/// query Id accessor
		/// </summary>
		public virtual string getId()
		{
			return _id;
		}

		/// <summary>
		/// Id accessor
		/// </summary>
		public virtual void setId(string id)
		{
			_id = id;
		}

		/// <summary>
		/// shared accessor
		/// </summary>
		public virtual void setIsShared(bool isShared)
		{
			_isShared = isShared;
		}

		/// <summary>
		/// query name accessor
		/// </summary>
		public virtual void setQueryName(string queryName)
		{
			_queryName = queryName;
		}

		/// <summary>
		/// user name accessor
		/// </summary>
		public virtual void setUsername(string username)
		{
			_username = username;
		}

		#endregion 

		#region Business methods

		///<summary>
		///To input log traces
		///</summary>
		public override String ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer("[");
			buffer.append("user:").append(_username).append(",");
			buffer.append("adapter:").append(_adapterId).append(",");
			buffer.append("shared:").append(_isShared).append(",");
			buffer.append("queryname:").append(_queryName).append(",");
			buffer.append("criteria:").append(_criteria);
			buffer.append("]");
			return buffer.ToString();
		}

		/// <summary>
		/// criteria accessor
		/// </summary>
		public virtual PPRCriteria getCriteria()
		{
			return _criteria;
		}

		///<summary>
		/// query name accessor
		///</summary>
		public virtual String getQueryName()
		{
			return _queryName;
		}

		///<summary>
		/// To get Query Type
		///</summary>
		public virtual int getQueryType()
		{
			// Returns -1 when there is no criteria; otherwise the criteria's search type (1 is a
			// raw search string, 2 a full query).
			return (_criteria!=null) ? _criteria.getSearchType() : -1;
		}

		///<summary>
		/// To get UserName
		///</summary>
		public virtual string getUserName()
		{
			return _username;
		}

        ///<summary>
        /// To get SaveStatus
        ///</summary>
        public virtual int getSaveStatus()
        {
            return _saveStatus;
        }

        ///<summary>
        /// To set SaveStatus
        ///</summary>
        public virtual void setSaveStatus(int saveStatus)
        {
            // Expected values are the TO_BE_CREATED through TO_IGNORE constants (1 to 5); other
            // values are not checked.
            _saveStatus = saveStatus;
        }

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
