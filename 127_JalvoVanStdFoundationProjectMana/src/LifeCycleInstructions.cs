/*
 * Holds two flags, PropagateUp and PropagateDown, telling a life-cycle operation in which
 * directions to spread; both start false and are read and written through the interface.
 */
namespace JalvoVan.Std.Foundation.ProjectManagement
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	internal class LifeCycleInstructions : ILifeCycleInstructions
	{
		private bool propagateUp;
		private bool propagateDown;
		internal LifeCycleInstructions()
		{
			this.propagateUp = false;
			this.propagateDown = false;
		}
	
		#region ILifeCycleInstructions Members

		public bool PropagateUp
		{
			get
			{
				return this.propagateUp;
			}
			set
			{
				this.propagateUp = value;
			}
		}

		public bool PropagateDown
		{
			get
			{
				return this.propagateDown;
			}
			set
			{
				this.propagateDown = value;
			}
		}

		#endregion
	}
}
