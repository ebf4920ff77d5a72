namespace com.quavanex.catjwsinfra.clrbridge
{
	using System;
	using java.lang;

    /// <summary>
    /// Provides .NET Specific  Runtime Analyze
    /// </summary>   
    public class CATJWSTraceClr : global::System.Object, ICATJWSTraceClr
    {
		/// <summary>
		/// Null until bindTo is called; every other member dereferences it, so bindTo must come
		/// first.
		/// </summary>
		private com.quavanex.catjsystem.CATTrace _trace;

        /// <summary>
        /// Constructs a new CATJWSTraceClr
        /// </summary>
       	 public CATJWSTraceClr()
         {
         }

       /// <summary>
        /// Assigns to an existing log stored in registry
        /// </summary>
        /// <param name="traceName">name of the log to bind to</param>

       	 public void bindTo(string traceName)
         {
		   // Rebinding replaces the previous trace; the result of getTrace is not checked, so a
		   // missing trace only fails on the next call.
		   _trace = com.quavanex.catjsystem.CATTrace.getTrace(traceName);

         }

        /// <summary>
        /// Append value into the log , appends a CR
        /// </summary>
        /// <param name="value"> the content to append </param>

       	 public void println(string value)
         {
		 // Throws if bindTo was never called.
		 _trace.println(value);
         }
       /// <summary>
        /// check the status of the log
        /// </summary>
        /// <returns> true if the log is active false otherwise</returns>

       	 public bool isActive()
         {
		  return _trace.isActivated();
         }

        /// <summary>
        /// set the log on/off
        /// </summary>
        /// <param name="value"> true to activate , false to deactivate </param>

         public void setActive(bool value)
         {
		 // Changes the shared trace object, so every holder of the same trace name sees the new
		 // state.
		 _trace.activate(value);       
         }


    }
}
