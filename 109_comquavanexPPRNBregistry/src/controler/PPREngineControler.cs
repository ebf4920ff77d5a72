using System;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

using com.quavanex.PPRNBbase.exception;

using com.quavanex.PPRNBregistry.controler.interfaces;

namespace com.quavanex.PPRNBregistry.controler
{
/// <summary>
/// Holds the engine controler and the service engine used to run processes.
/// </summary>

public class PPREngineControler
{

/// <summary>
/// A static reference to this instance.
/// </summary>
public static PPREngineControler _PPREngine = null;

/// <summary>
/// The service engine is a static field with no setter here. close() relies on it being assigned
/// elsewhere before use.
/// </summary>
public static PPRServiceEngine _PPRWSEngine = null;

private static readonly Object _engineLock = new Object();

/// <summary>
/// This method returns the engine controler
/// </summary>
public static PPREngineControler getPPREngine()
{
   // The lock ensures concurrent first calls create only one controller.
   lock(_engineLock) {
      if(_PPREngine==null)
      _PPREngine = new PPREngineControler();
      return _PPREngine;
   }
}

}
} // namespace
