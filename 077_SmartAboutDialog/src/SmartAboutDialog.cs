/*
 * Declares the managed side of an ActiveX about-dialog control so .NET code can call it and
 * receive its events. JalvovanAboutClass forwards font and trademark calls to the COM object by
 * dispatch ID. Events run the other way: the control calls IJalvovanAboutEvents on a
 * IJalvovanAboutEvents_SinkHelper, and each sink method invokes the matching delegate field if one
 * is set. The three enums carry option values with fixed numbers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SmartAboutDialog
{
	/// <summary>
	/// ClassInterfaceType.None means COM sees only the implemented event interface, not a generated
	/// class interface, so calls arrive through IJalvovanAboutEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IJalvovanAboutEvents_SinkHelper : IJalvovanAboutEvents
	{
		/// <summary>
		/// The delegate fields are public so the code that wires events can set or clear them
		/// directly; a null field makes that event a no-op.
		/// </summary>
		public IJalvovanAboutEvents_OnActivateEventHandler m_OnActivateDelegate;

		public IJalvovanAboutEvents_OnClickEventHandler m_OnClickDelegate;

		public IJalvovanAboutEvents_OnCreateEventHandler m_OnCreateDelegate;

		public IJalvovanAboutEvents_OnDblClickEventHandler m_OnDblClickDelegate;

		public IJalvovanAboutEvents_OnDestroyEventHandler m_OnDestroyDelegate;

		public IJalvovanAboutEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;

		public IJalvovanAboutEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;

		public IJalvovanAboutEvents_OnPaintEventHandler m_OnPaintDelegate;

		/// <summary>
		/// The constructor sets this to zero, and no method in this class reads or changes it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Every sink method follows the same pattern: it checks for null before invoking, so an
		/// event with no subscriber returns silently instead of throwing.
		/// </summary>
		public void OnActivate()
		{
			if (m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate.Invoke();
				return;
			}
		}

		public void OnClick()
		{
			if (m_OnClickDelegate != null)
			{
				m_OnClickDelegate.Invoke();
				return;
			}
		}

		public void OnCreate()
		{
			if (m_OnCreateDelegate != null)
			{
				m_OnCreateDelegate.Invoke();
				return;
			}
		}

		public void OnDblClick()
		{
			if (m_OnDblClickDelegate != null)
			{
				m_OnDblClickDelegate.Invoke();
				return;
			}
		}

		public void OnDestroy()
		{
			if (m_OnDestroyDelegate != null)
			{
				m_OnDestroyDelegate.Invoke();
				return;
			}
		}

		public void OnDeactivate()
		{
			if (m_OnDeactivateDelegate != null)
			{
				m_OnDeactivateDelegate.Invoke();
				return;
			}
		}

		/// <summary>
		/// The key code goes to the handler by ref, so a handler can change it and the new value
		/// flows back through Key to the COM caller.
		/// </summary>
		public void OnKeyPress(ref short A_1)
		{
			if (m_OnKeyPressDelegate != null)
			{
				m_OnKeyPressDelegate.Invoke(ref A_1);
				return;
			}
		}

		public void OnPaint()
		{
			if (m_OnPaintDelegate != null)
			{
				m_OnPaintDelegate.Invoke();
				return;
			}
		}

		/// <summary>
		/// Being internal, sinks can only be created inside this assembly; every handler starts
		/// unset.
		/// </summary>
		internal IJalvovanAboutEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnActivateDelegate = null;
			m_OnClickDelegate = null;
			m_OnCreateDelegate = null;
			m_OnDblClickDelegate = null;
			m_OnDestroyDelegate = null;
			m_OnDeactivateDelegate = null;
			m_OnKeyPressDelegate = null;
			m_OnPaintDelegate = null;
		}
	}
	/// <summary>
	/// 4160 is 4096 plus 64, i.e. FDispatchable with FDual, so callers can bind either through the
	/// vtable or through IDispatch.
	/// </summary>
	[Guid("11EAA46A-533E-425E-82A5-C3FD3EC61D5A")]
	[TypeLibType(4160)]
	[ComImport]
	public interface IJalvovanAbout
	{
		/// <summary>
		/// DispId -512 is the standard OLE font property ID, which lets containers recognise the
		/// control's font.
		/// </summary>
		[DispId(-512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		stdole.StdFont get_Font();
		/// <summary>
		/// let_Font and set_Font share DispId -512 as the by-value and by-reference property puts,
		/// so both assign the same font.
		/// </summary>
		[DispId(-512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Font([In] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] stdole.StdFont Value);
		[DispId(-512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_Font([In] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont Value);
		/// <summary>
		/// The trademark text is marshalled as a BSTR.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add3rdPartyTradeMark([In] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string ThirdPartyTradeMark);
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearAllTradeMarks();
	}
	/// <summary>
	/// InterfaceType(2) marks a dispatch-only interface, so the control raises events through
	/// IDispatch::Invoke using the DispIds below.
	/// </summary>
	[TypeLibType(4096)]
	[InterfaceType(2)]
	[Guid("9B17588D-A009-4B7D-BC20-3571C0E7DCAB")]
	[ComImport]
	public interface IJalvovanAboutEvents
	{
		/// <summary>
		/// PreserveSig stops the runtime from turning a returned HRESULT into an exception for
		/// these event calls.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnActivate();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnClick();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnCreate();

		/// <summary>
		/// The DispIds skip numbers (4, 8 to 10, 12 to 15); each must match the control's own IDs
		/// or the event will not reach this method.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnDblClick();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnDestroy();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnDeactivate();

		/// <summary>
		/// In/Out lets an edited key value travel back to the control after the handlers run.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnKeyPress([In] [Out] ref short Key);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnPaint();
	}
	/// <summary>
	/// ComVisible(false) keeps the handler delegates out of any type library exported from this
	/// assembly.
	/// </summary>
	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnActivateEventHandler();

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnClickEventHandler();

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnCreateEventHandler();

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnDblClickEventHandler();

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnDeactivateEventHandler();

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnDestroyEventHandler();

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnKeyPressEventHandler([In] [Out] ref short Key);

	[ComVisible(false)]
	public delegate void IJalvovanAboutEvents_OnPaintEventHandler();

	/// <summary>
	/// ComSourceInterfaces names IJalvovanAboutEvents as the event source; the double NUL
	/// terminates the interface name list.
	/// </summary>
	[Guid("DA579C0F-A9F7-4439-9B7A-DAA318F86C71")]
	[ComImport]
	[ComSourceInterfaces("SmartAboutDialog.IJalvovanAboutEvents\0\0")]
	[TypeLibType(34)]
	[ClassInterface((short)0)]
	public partial class JalvovanAboutClass : IJalvovanAbout, JalvovanAbout, IJalvovanAboutEvents_Event
	{
		/// <summary>
		/// Members are extern and bound by the runtime to the COM object; their DispIds must match
		/// those in IJalvovanAbout.
		/// </summary>
		[DispId(-512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.StdFont get_Font();

		/// <summary>
		/// The extern members here carry the same DispIds as IJalvovanAbout, so calls through
		/// either one reach the same COM member.
		/// </summary>
		[DispId(-512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void let_Font([In] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] stdole.StdFont Value);

		[DispId(-512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_Font([In] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont Value);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add3rdPartyTradeMark([In] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string ThirdPartyTradeMark);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearAllTradeMarks();
	}
	/// <summary>
	/// Explicit values keep each member equal to the number the control uses, so reordering members
	/// would not change meaning.
	/// </summary>
	[Guid("6C160140-D101-4ADD-8F2F-D8064F3A005D")]
	public enum TxActiveFormBorderStyle
	{
		afbNone = 0,
		afbSingle = 1,
		afbSunken = 2,
		afbRaised = 3,
	}
	[Guid("9D73AC78-C870-4569-9D22-4EF5C08060C1")]
	public enum TxPrintScale
	{
		poNone = 0,
		poProportional = 1,
		poPrintToFit = 2,
	}
	[Guid("E65A1F63-B29B-457C-B690-32BF56D9AA1A")]
	public enum TxMouseButton
	{
		mbLeft = 0,
		mbRight = 1,
		mbMiddle = 2,
	}
}
