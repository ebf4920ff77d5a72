using System;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBregistry.controler
{
/// <summary>
/// Defines a notification used to mark the end of the execution of the user defined engine processes.
/// 
/// </summary>
///  <seealso cref="PPRServiceEngine"></seealso>
///  <seealso cref="CATDialog"></seealso>
///  <seealso cref="CATNotification"></seealso>
///  <seealso cref="PPREngine"></seealso>
///  <seealso cref="UserCallback"></seealso>
///  
public class PPRProcessStepNotification : CATNotification 
{
   	private const String DESCR="PPR Process Step Notification";
   	private CATDialog         _source;       // source dialog object	- default is null
   	private java.lang.Exception _exception;  // cause of error in runningProcess
   	private String            _processKey;	 // process Key


	///<summary>Constructor of PPRProcessStepNotification </summary>
	public  PPRProcessStepNotification() : base(DESCR)
  	{
		_source = null;                     // source dialog object	- default is null
   		_exception  = null;                 // cause of error in runningProcess
   		_processKey = null;
  	}

///<summary>Constructor of PPRProcessStepNotification. Gives its argument to the
///father.<br>
///<br><b>iProcessKey :</b> the process key.
///</summary>
	public  PPRProcessStepNotification(String iProcessKey) : base(DESCR)
  	{
		_source = null;                     // source dialog object	- default is null
   		_exception  = null;                 // cause of error in runningProcess
   		_processKey = null;
   		
		// The key may be null, which gives the same state as the parameterless constructor.
		_processKey = iProcessKey;
  	}
	/// <summary>
	/// Constructor of PPRProcessStepNotification. Gives its argument to the father.<br>
	/// <br><b>source :</b> the source of the notification.
	/// </summary>
	public  PPRProcessStepNotification(CATDialog source) : base(DESCR)
  	{
		_source = null;                     // source dialog object	- default is null
   		_exception  = null;                 // cause of error in runningProcess
   		_processKey = null;
   		
		_source = source;
  	}

///<summary>Constructor of PPRProcessStepNotification. Gives its arguments to the
///father.<br>
///<br><b>source :</b> the source of the notification.
///<br><b>iProcessKey :</b> the process key.
///</summary>
	public  PPRProcessStepNotification(CATDialog source, String iProcessKey) : base(DESCR)
  	{
		_source = null;                     // source dialog object	- default is null
   		_exception  = null;                 // cause of error in runningProcess
   		_processKey = null;
   		
		_source = source;
		_processKey = iProcessKey;
  	}

	/// <summary>
	/// Gets the source of the notification.
	/// </summary>
	/// <returns>the source of the notification.</returns>
	public virtual CATDialog getSource()
	{
		return _source;
	}
	
	/// <summary>
	/// Sets the source of the notification.
	/// </summary>
	/// <param name="source">the source of the notification.</param>
	public virtual void setSource(CATDialog source)
	{
		_source = source;
	}
  
	/// <summary>
	/// Indicates whether some other object is "equal to" this one.
	/// </summary>
	/// <param name="obj">the reference object with which to compare.</param>
	/// <returns>true if this object is the same as the other argument;
	/// false otherwise.
	/// </returns>
	public override  bool Equals(Object obj)
	{
		bool result = false;

		// Exact type match is required, so subclasses never compare equal to this class.
		if (obj != null && obj.GetType() == this.GetType())
		{
			String PRNotificationKey = ((PPRProcessStepNotification)obj).getProcessKey();
			// Equality depends only on the process key. Source and exception are ignored, and two
			// null keys are equal.
			result = (_processKey == null)?(PRNotificationKey == null):(_processKey.Equals(PRNotificationKey));
		}

		return result;
	}

	/// <summary>
	/// Returns a hash code value for the object.
	/// </summary>
	/// <returns>a hash code value for this object.</returns>
	public override int GetHashCode()
	{
      // This stays consistent with Equals: objects with a null key hash by type, and all others
      // hash by key.
      return (_processKey == null)?GetType().GetHashCode():_processKey.GetHashCode();
	}

  /// <summary>
  /// Method used to get exception occured in source dialog object.
  /// </summary>
  public virtual java.lang.Exception getException() 
  {
    return _exception;
  }

  /// <summary>
  /// Method used to set exception in source dialog object.
  /// </summary>
  public virtual void setException(java.lang.Exception exception) 
  {
    _exception = exception;
  }

  /// <summary>
  /// Method used to get processKey.
  /// </summary>
  public virtual String getProcessKey() 
  {
    return _processKey;
  }

  /// <summary>
  /// Method used to set _processKey.
  /// </summary>
  public virtual void setProcessKey(String iProcessKey) 
  {
    _processKey = iProcessKey;
  }
}

} // Namespace com.quavanex.PPRNBregistry.controler
