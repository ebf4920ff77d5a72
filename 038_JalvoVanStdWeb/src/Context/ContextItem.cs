using System;

namespace JalvoVan.Std.Web.Context
{
	/// <summary>One step of the breadcrumb: where it leads and where its Cancel returns to.</summary>
	[Serializable]
	public class ContextItem
	{
		private string contextId, caption, toolTip, navigateUrl, target, cancelUrl, cancelTarget;

		public ContextItem(string contextId, string caption, string toolTip, string navigateUrl)
			: this(contextId, caption, toolTip, navigateUrl, string.Empty) { }

		public ContextItem(string contextId, string caption, string toolTip, string navigateUrl, string target)
			: this(contextId, caption, toolTip, navigateUrl, target, string.Empty, string.Empty) { }

		public ContextItem(string contextId, string caption, string toolTip, string navigateUrl, string target, string cancelUrl, string cancelTarget)
		{
			this.contextId = contextId;
			this.caption = caption;
			this.toolTip = toolTip;
			this.navigateUrl = navigateUrl;
			this.target = target;
			this.cancelUrl = cancelUrl;
			this.cancelTarget = cancelTarget;
		}

		public string ContextId { get { return contextId; } }
		public string Caption { get { return caption; } }
		public string ToolTip { get { return toolTip; } }
		public string NavigateUrl { get { return navigateUrl; } }
		public string Target { get { return target; } }
		public string CancelUrl { get { return cancelUrl; } }
		public string CancelTarget { get { return cancelTarget; } }

		/// <summary>A main item starts a new breadcrumb.</summary>
		public virtual bool IsMain() { return false; }

		/// <summary>Adding an item that clears the contexts drops all items before it.</summary>
		public virtual bool IsClearContexts() { return false; }
	}
}
