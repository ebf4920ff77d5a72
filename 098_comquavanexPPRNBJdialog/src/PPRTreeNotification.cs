/*
 * Hookup notification that carries an action code (Refresh = 1, Update = 2) and the ids of the
 * tree nodes it concerns. The single-id constructor wraps its id in a one-element array, so
 * getNodeIds returns an array, or null for the default constructor or a null array argument.
 */
using System;
namespace com.quavanex.PPRNBJdialog
{
	using CATHookupNotification = com.quavanex.catjdialog.CATHookupNotification;
	using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
	using CloneNotSupportedException = java.lang.CloneNotSupportedException;
	using NegativeArraySizeException = java.lang.NegativeArraySizeException;
	using Object = java.lang.Object;
	public class PPRTreeNotification:CATHookupNotification
	{
		public new const int Refresh = 1;
		public new const int Update = 2;
		private int _action;
		private PortalUID[] _node;
		public PPRTreeNotification():base(null)
		{
			_action = 0;
			_node = null;
		}
		public PPRTreeNotification(PortalUID curId, int action):base(curId)
		{
			_action = 0;
			_node = null;
			this._node = new PortalUID[1];
			this._node[0] = curId;
			this._action = action;
		}
		public PPRTreeNotification(PortalUID[] curIds, int action):base(curIds)
		{
			_action = 0;
			_node = null;
			// The caller's array is kept by reference, not copied, so later changes to it show
			// through getNodeIds.
			this._node = curIds;
			this._action = action;
		}
		public virtual int getAction()
		{
			return this._action;
		}
		public virtual PortalUID[] getNodeIds()
		{
			return this._node;
		}
	}
}
