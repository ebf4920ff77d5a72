/*
 * Wraps a WBSObject with the working state a life-cycle operation keeps for it: links to previous
 * and next tasks, a distance value, propagation and check flags, error flags, deletion marks and
 * an optional original object. The constructor starts every flag except obligatoryPropagated and
 * shouldBeDeleted at false and both task lists empty, and callers change this state as the
 * operation walks the structure. The string indexer exposes the wrapped object's OBJECT_ID and
 * CLASS_ID so the wrapper can sit in an indexed collection.
 */
namespace JalvoVan.Std.Foundation.ProjectManagement
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	using JalvoVan.Std.Collections;

	using System.Collections;
	using System.Collections.Specialized;

	internal class LCWBSObject : IIndexedItem
	{
		// Fields
		private WBSObject wbsObject;
		/// <summary>
		/// Both lists are created in the constructor and have only getters, so callers fill the
		/// same instances in place and this class never replaces them.
		/// </summary>
		private ArrayList nextTasks;
		private ArrayList prevTasks;

		private bool obligatoryPropagated;

		private bool shouldBeDeleted;

		private bool locked;

		private bool propagatedDown;
		private bool propagatedUp;
		private bool dependenciesChecked;

		private int distanceFromSource;

		private ITasks children;

		// For retrieving only, not for computations
		private WBSObject parent;
		/// <summary>
		/// The Parent setter sets this to true on any assignment, including null, so it tells a
		/// parent that was never set apart from one explicitly set to none.
		/// </summary>
		private bool parentIsSelected;

		private bool childrenStateIsChecked;
		private bool parentStateIsChecked;

		private bool errorInDependency;
		private bool errorInChildrenState;
		private bool errorInParentState;

		private bool deletingIsExpanded;

		/// <summary>
		/// Null unless a caller sets it, and a non-null value alone is enough to make
		/// OperationShouldBePerformed true.
		/// </summary>
		private IPmObjectForLifeCycle originalObject;

		internal LCWBSObject(WBSObject wbsObject)
		{
			this.wbsObject = wbsObject;
			this.nextTasks = new ArrayList();
			this.prevTasks = new ArrayList();
			this.distanceFromSource = 0;
			this.locked = false;
			this.propagatedDown = false;
			this.propagatedUp = false;
			this.dependenciesChecked = false;
			this.childrenStateIsChecked = false;
			this.parentStateIsChecked = false;
			this.originalObject = null;
			this.parentIsSelected = false;

			this.errorInDependency = false;
			this.errorInChildrenState = false;
			this.errorInParentState = false;

			this.deletingIsExpanded = false;
		}   

		internal bool OperationShouldBePerformed
		{
			// True when the flag was set or an original object is present; the setter writes only
			// the flag, so assigning false still reads back true while OriginalObject is non-null.
			get{return (this.obligatoryPropagated || this.originalObject != null);}
			set{this.obligatoryPropagated = value;} 
		}

		internal IPmObjectForLifeCycle OriginalObject
		{
			get{return this.originalObject;}
			set{this.originalObject = value;}
		}

		internal bool ShouldBeDeleted
		{
			get{return this.shouldBeDeleted;}
			set{this.shouldBeDeleted = value;}
		}

		internal bool DeletingIsExpanded
		{
			get{return this.deletingIsExpanded;}
			set{this.deletingIsExpanded = value;}
		}

		internal WBSObject Parent
		{
			get{return this.parent;}
			set{this.parent = value; this.parentIsSelected = true;}
		}

		internal bool ParentIsSelected
		{
			get{return this.parentIsSelected;}
		}

		internal ITasks Children
		{
			get{return this.children;}
			set{this.children = value;}
		}

		internal WBSObject ReferencedObject
		{
			get{return this.wbsObject;}
		}

		internal int DistanceFromSource
		{
			get{return this.distanceFromSource;}
			set{this.distanceFromSource = value;}
		}

		internal ArrayList NextTasks
		{
			get{return this.nextTasks;}
		}

		internal ArrayList PrevTasks
		{
			get{return this.prevTasks;}
		}

		internal bool Locked
		{
			get{return this.locked;}
			set{this.locked = value;}
		}

		internal bool PropagatedDown
		{
			get{return this.propagatedDown;}
			set{this.propagatedDown = value;}
		}

		internal bool PropagatedUp
		{
			get{return this.propagatedUp;}
			set{this.propagatedUp = value;}
		}

		internal bool DependenciesChecked
		{
			get{return this.dependenciesChecked;}
			set{this.dependenciesChecked = value;}
		}

		internal bool ChildrenStateIsChecked
		{
			get{return this.childrenStateIsChecked;}
			set{this.childrenStateIsChecked = value;}
		}

		internal bool ParentStateIsChecked
		{
			get{return this.parentStateIsChecked;}
			set{this.parentStateIsChecked = value;}
		}

		internal bool ErrorInDependency
		{
			get{return this.errorInDependency;}
			set{this.errorInDependency = value;}
		}

		internal bool ErrorInChildrenState
		{
			get{return this.errorInChildrenState;}
			set{this.errorInChildrenState = value;}
		}

		internal bool ErrorInParentState
		{
			get{return this.errorInParentState;}
			set{this.errorInParentState = value;}
		}

		#region IIndexedItem Members

		#region IIndexableItem Members

		public object this[string attributeName]
		{
			get
			{
				object value = null;
				// Names are compared ignoring case, so "object_id" also matches; any other name,
				// including null, yields null.
				if(string.Compare(attributeName, "OBJECT_ID", true) == 0)
				{
					value = this.wbsObject.ObjectId;
				}
				else
				{
					if(string.Compare(attributeName, "CLASS_ID", true) == 0)
					{
						value = this.wbsObject.ClassId;
					}
				}
				return value;
			}
		}

		public StringCollection AttributeNames
		{
			get
			{
				// Returns null rather than a list, even though the indexer answers OBJECT_ID and
				// CLASS_ID.
				return null;
			}
		}

		#endregion

		public event IndexedItemChangedEventHandler Changed;

		#endregion
	}
}
