/*
 * Acts as a document manager whose constructor builds one LCAWorkArea child named "WorkArea".
 * Activation requests become persistent commands in that work area, and stack requests become
 * transient ones there. View stacking is passed on to the work area's transient area only when
 * that area implements LCAMultiStackIF and reports that it allows views. Starter areas are found
 * by their consecutive child names "Starter0", "Starter1" and so on, and the title falls back to
 * an NLS lookup until one is set.
 */
using com.quavanex.catjdialog;
using java.lang;

namespace com.quavanex.PPRNBJdialog.portal
{
	public class LCAPortal : CATDocumentManager, LCAMultiStackIF
	{
		public LCAPortal(CATDialog iParent, string iName) : base(iParent, iName)
		{
			// The child name here must match the one getWorkArea looks up, and the child must be
			// an LCAWorkArea, or every delegating method fails.
			this.constructWorkArea("WorkArea");
		}
		public override string getExtensionClass(string iClass, string iExtension)
		{
			// Builds "com.quavanex.PPRNBJdialog.portal.<ext>.<Short>_<ext>" from the simple class
			// name; for example "a.b.Foo" with extension "X" gives
			// "com.quavanex.PPRNBJdialog.portal.X.Foo_X".
			string extras = new StringBuffer().append(com.ms.vjsharp.lang.StringImpl.substring(iClass, com.ms.vjsharp.lang.StringImpl.lastIndexOf(iClass, '.') + 1)).append("_").ToString();
			extras = new StringBuffer().append(extras).append(iExtension).ToString();
			return new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("com.quavanex.PPRNBJdialog.portal.").append(iExtension).ToString()).append(".").ToString()).append(extras).ToString();
		}
		public virtual void constructWorkArea(string iName)
		{
			new LCAWorkArea(this, iName);
		}
		public virtual CATDialog getHeader()
		{
			return this.getChild("Header");
		}
		public virtual LCAWorkArea getWorkArea()
		{
			// A child named "WorkArea" of another type makes this cast throw, and a missing child
			// yields null, which the callers below then dereference.
			return (LCAWorkArea)this.getChild("WorkArea");
		}
		public virtual int countStarterAreas()
		{
			// Counting stops at the first missing index, so children Starter0, Starter1 and
			// Starter3 give a count of 2, and Starter3 is not reachable through the count.
			int count = 0;
			while (true)
			{
				CATDialog child = this.getChild("Starter" + count);
				if (child == null)
				{
					break;
				}
				count++;
			}
			return count;
		}
		public virtual CATDialog getStarterArea(int iArea)
		{
			return this.getChild("Starter" + iArea);
		}
		public override bool isChildDisplayed(CATDialog iChild)
		{
			return true;
		}
		public override bool displayChild(CATDialog iChild)
		{
			if (this.getParent() == null)
			{
				return true;
			}
			return true;
		}
		public override CATDialog _internalDoActivate(bool iRecord, string iCommand, string iDocument)
		{
			// iRecord is not used, and the command is added as closable because the two-argument
			// addPersistent passes true.
			return getWorkArea().addPersistent(iCommand, iDocument);
		}
		public override CATDialog _internalDoStack(bool iCheck, string iCommand, string iDocument)
		{
			// iCheck is not used; the work area decides whether this opens a new view or pushes
			// onto the current stack.
			return getWorkArea().addTransient(iCommand, iDocument);
		}
		public override CATDialog _internalDoStack(bool iCheck, bool iInStacker, java.lang.Class iClass, string iDocument, string iCommandName)
		{
			return getWorkArea().addTransient(iClass, iDocument);
		}
		public override bool _internalDoUnstack(bool iCheck)
		{
			return false;
		}
		public override void _internalRecordState(CATRecord iRecord, bool iRecursive)
		{
			// nothing to do
		}
		public override string getTitle()
		{
			// Until setTitle gives a non-null value, the title comes from getNLS with the key
			// "Title" and this dialog's name.
			if (_title == null)
			{
				return getNLS("Title", this.getName());
			}
			return _title;
		}
		public override void setTitle(string iTitle)
		{
			_title = iTitle;
		}
		public override bool allowsViews()
		{
			return getWorkArea().getTransientArea() is LCAMultiStackIF && ((LCAMultiStackIF)getWorkArea().getTransientArea()).allowsViews();
		}
		public override CATDialog stackView(string iCommand, string iDocument)
		{
			CATDialog view = null;
			// When views are not allowed this returns null and does not fall back to a plain
			// stack, unlike LCAWorkArea.addTransient.
			if (allowsViews())
			{
				view = ((LCAMultiStackIF)getWorkArea().getTransientArea()).stackView(iCommand, iDocument);
			}
			return view;
		}
		public override CATDialog stackView(java.lang.Class iClass, string iDocument)
		{
			CATDialog view = null;
			if (allowsViews())
			{
				view = ((LCAMultiStackIF)getWorkArea().getTransientArea()).stackView(iClass, iDocument);
			}
			return view;
		}
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		private string _title;
	}
}
