namespace JalvoVan.Std.Web.Context
{
	using System;

	[Serializable]
	public class MainContextItem : ContextItem, ICloneable
	{
		/// <summary>
		/// Main context consructor.
		/// </summary>
		/// <param name="contextId">Unique context ID.</param>
		/// <param name="caption">Caption of current context.</param>
		/// <param name="toolTip">Context tooltip.</param>
		/// <param name="navigateUrl">URL to navigate to.</param>
		/// <param name="target">Target window (frame) where navigate URL is to be open.</param>
		public MainContextItem(string contextId, string caption, string toolTip, string navigateUrl, string target) :
			base(contextId, caption, toolTip, navigateUrl, target)
		{

		}

		/// <summary>
		/// Main context consructor.
		/// </summary>
		/// <param name="contextId">Unique context ID.</param>
		/// <param name="caption">Caption of current context.</param>
		/// <param name="toolTip">Context tooltip.</param>
		/// <param name="navigateUrl">URL to navigate to.</param>
		public MainContextItem(string contextId, string caption, string toolTip, string navigateUrl) :
			base(contextId, caption, toolTip, navigateUrl)
		{
		}

		/// <summary>
		/// Main context consructor.
		/// </summary>
		/// <param name="contextId">Unique context ID.</param>
		/// <param name="caption">Caption of current context.</param>
		/// <param name="toolTip">Context tooltip.</param>
		/// <param name="navigateUrl">URL to navigate to.</param>
		/// <param name="target">Target window (frame) where navigate URL is to be open.</param>
		/// <param name="cancelUrl">Cancel URL link by default.</param>
		/// <param name="cancelTarget">Target of cancel link by default.</param>
		public MainContextItem(string contextId, string caption, string toolTip, string navigateUrl, string target, string cancelUrl, string cancelTarget) :
			base(contextId, caption, toolTip, navigateUrl, target, cancelUrl, cancelTarget)
		{
		}
  
		/// <summary>
		/// Identify whether current instance is Main or Sub Main context item.
		/// </summary>
		/// <returns>True if current instance is Main context item.</returns>
		public override bool IsMain()
		{
			// Both main and sub-main items answer true here; only IsClearContexts tells them
			// apart.
			return true;
		}

		/// <summary>
		/// Identify whether current instance is "Clear all Contexts" type context item.
		/// </summary>
		/// <returns>True if current instance is "Clear all Contexts" type context item.</returns>
		public override bool IsClearContexts()
		{
			// Selecting a main context clears all open contexts, unlike a sub-main one.
			return true;
		}

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A copy of the current instance.</returns>
		public object Clone()
		{
			// Copies through the seven-argument constructor so target and cancel link settings
			// carry over; any other state kept by ContextItem is not copied.
			return new MainContextItem (this.ContextId, this.Caption, this.ToolTip, this.NavigateUrl, this.Target, this.CancelUrl, this.CancelTarget);
		}

		#endregion
	}

	/// <summary>
	/// Context item at the sub-main level; reports itself as main but keeps the open contexts when
	/// chosen.
	/// </summary>
	[Serializable]
	public class SubMainContextItem : ContextItem, ICloneable
	{
		/// <summary>
		/// Same overloads as MainContextItem, forwarded unchanged to ContextItem.
		/// </summary>
		public SubMainContextItem(string contextId, string caption, string toolTip, string navigateUrl, string target) : 
			base(contextId, caption, toolTip, navigateUrl, target)
		{

		}

		public SubMainContextItem(string contextId, string caption, string toolTip, string navigateUrl) : 
			base(contextId, caption, toolTip, navigateUrl)
		{
		}

		public SubMainContextItem(string contextId, string caption, string toolTip, string navigateUrl, string target, string cancelUrl, string cancelTarget) : 
			base(contextId, caption, toolTip, navigateUrl, target, cancelUrl, cancelTarget)
		{
		}
  
		public override bool IsMain()
		{
			// Returns true like MainContextItem, so callers cannot use IsMain to distinguish the
			// two levels.
			return true;
		}

		public override bool IsClearContexts()
		{
			// False keeps the existing contexts, the one behavioral difference from
			// MainContextItem.
			return false;
		}

		#region ICloneable Members

		public object Clone()
		{
			// Rebuilt from public properties only, so the clone is a new SubMainContextItem rather
			// than a base copy.
			return new SubMainContextItem (this.ContextId, this.Caption, this.ToolTip, this.NavigateUrl, this.Target, this.CancelUrl, this.CancelTarget);
		}

		#endregion
	}
}
