/*
 * Holds a package identifier and gives each package instance its own caches, so that class and
 * attribute identifiers with the same string form resolve to one shared object. The public
 * constructor and deserialization both require a non-null identifier. Serialization writes the
 * identifier under the "identifier" key through GetItemData. The deserialization constructors read
 * it back through InternalInit, which subclasses can override to restore more state.
 */
using System;
using System.Runtime.Serialization;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.Formatter;
using Jalvovan.Std.Foundation.DataExchangePackages.Formatter.Objects;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers
{
 [Serializable]
 public abstract class BaseDataExchangePackage : IBaseDataExchangePackage, IPackageSerializableItem, ISerializable
 {
  IDataExchangePackageIdentifier identifier;
  /// <summary>
  /// Throws a plain Exception on null; called by the public constructor and again after
  /// deserialization.
  /// </summary>
  private void CheckIdentifier(IDataExchangePackageIdentifier identifier)
  {
   if (identifier == null)
   {
    throw new Exception("No package identifier;");
   }
  }
  protected static PublicDataExchangeFactory PublicDataExchangeFactory
  {
   get
   {
    return PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
   }
  }
  /// <summary>
  /// These are per-instance caches keyed by each identifier's ToString(). Field initializers run
  /// before any constructor body, so they also exist for the internal constructor.
  /// </summary>
  protected IClassIdentifierDictionary classIdentifiers = PublicDataExchangeFactory.NewClassIdentifierDictionary(1000);
  protected IAttributeIdentifierDictionary attributeIdentifiers = PublicDataExchangeFactory.NewAttributeIdentifierDictionary(10000);
  protected IAttributeIdentifierDictionary refAttributeIdentifiers = PublicDataExchangeFactory.NewAttributeIdentifierDictionary(10000);
  protected IEmptyAttributeIdentifier genericEmptyAttributeIdentifier = PublicDataExchangeFactory.NewEmptyAttributeIdentifier();
  protected IEmptyClassIdentifier genericEmptyClassIdentifier = PublicDataExchangeFactory.NewEmptyClassIdentifier();

  public IClassIdentifier GetClassIdentifier(IClassIdentifier classIdentifier)
  {
   IClassIdentifier result = null;

   // Every identifier whose Value is an IEmptyObject maps to the one shared empty identifier and
   // is never cached.
   if (classIdentifier.Value is IEmptyObject)
   {
    result = genericEmptyClassIdentifier;
   }
   else
   {
    String key = classIdentifier.ToString();
    // The first lookup runs without a lock and is repeated under the lock, so two threads adding
    // the same key still end up with one instance. The first identifier registered for a string is
    // kept, and later equal ones return it.
    if (!classIdentifiers.TryGetValue(key, out result))
    {
     lock (classIdentifiers)
     {
      if (!classIdentifiers.TryGetValue(key, out result))
      {
       result = classIdentifier;
       classIdentifiers[key] = result;
      }
     }
    }
   }

   return result;
  }

  /// <summary>
  /// When isAlreadyRetrieved is true, a non-empty identifier is returned unchanged. Otherwise the
  /// cached instance for its string is returned, or a new one is built and cached.
  /// </summary>
  public IAttributeIdentifier GetAttributeIdentifier(IAttributeIdentifier attributeIdentifier, bool isAlreadyRetrieved)
  {
   IAttributeIdentifier result = attributeIdentifier;

   if ((attributeIdentifier != null) && !(attributeIdentifier is IEmptyAttributeIdentifier))
   {
    if (!isAlreadyRetrieved)
    {
     if (!attributeIdentifiers.TryGetValue(attributeIdentifier.ToString(), out result))
     {
      lock (attributeIdentifiers)
      {
       if (!attributeIdentifiers.TryGetValue(attributeIdentifier.ToString(), out result))
       {
        // The new identifier is built from the canonical class identifier and, recursively, the
        // canonical referenced identifier; a null or empty reference becomes the shared empty
        // identifier. The recursion re-enters the same lock on the same thread, which Monitor
        // allows. For example, if A references B, the cached A holds the cached B.
        result = PublicDataExchangeFactory.NewAttributeIdentifier(this.GetClassIdentifier(attributeIdentifier.ClassIdentifier),
         attributeIdentifier.AttributeName,
         this.GetAttributeIdentifier(attributeIdentifier.ReferencedIdentifier, false));
        attributeIdentifiers[attributeIdentifier.ToString()] = result;
       }
      }
     }
    }
   }
   else
   {
    result = genericEmptyAttributeIdentifier;
   };
   return result;
  }

  public IDataExchangePackageIdentifier Identifier
  {
   get
   {
    return identifier;
   }
  }

  /// <summary>
  /// Leaves identifier null, so Identifier returns null for packages built this way.
  /// </summary>
  internal BaseDataExchangePackage() 
  {
   identifier = null;
  }
  public BaseDataExchangePackage(IDataExchangePackageIdentifier identifier)
  {
   CheckIdentifier(identifier);
   this.identifier = identifier;
  }

  public virtual void GetItemData(System.Runtime.Serialization.SerializationInfo info, IPackageSerializationContext context)
  {
   info.AddValue("identifier", identifier);
  }

  /// <summary>
  /// Runs from inside the deserialization constructor, so overrides execute before any derived
  /// constructor body.
  /// </summary>
  protected virtual void InternalInit(System.Runtime.Serialization.SerializationInfo info)
  {
   identifier = (IDataExchangePackageIdentifier)info.GetValue("identifier", typeof(IDataExchangePackageIdentifier));
   CheckIdentifier(identifier);
  }

  public BaseDataExchangePackage(System.Runtime.Serialization.SerializationInfo info, IPackageSerializationContext context)
  {
   InternalInit(info);
  }

  /// <summary>
  /// This is the standard ISerializable constructor. It forwards to the context-based constructor
  /// with the shared GlobalObjects context, mirroring GetObjectData.
  /// </summary>
  public BaseDataExchangePackage(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) : this(info, GlobalObjects.packageSerializationContext) { }

  public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
  {
   GetItemData(info, GlobalObjects.packageSerializationContext);
  }

 }
}
