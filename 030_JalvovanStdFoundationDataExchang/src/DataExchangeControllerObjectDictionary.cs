/*
 * Stores controller objects by string key in a Hashtable, while an ArrayList records the order
 * they were added. Key lookups go through the Hashtable, and ToArray, ItemByIndex and IndexOf go
 * by insertion order. Each key can be set only once. FromArray rebuilds contents by keying each
 * object on its identifier's PrimarySetString.
 */
using System;
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using System.Collections;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers
{
 [Serializable]
 class DataExchangeControllerObjectDictionary : IDataExchangeControllerObjectDictionary
 {
  Hashtable hashTable;
  ArrayList orderArray;

  public bool TryGetValue(string key, out IDataExchangeControllerObject controllerObject)
  {
   controllerObject = null;
   bool result = ContainsKey(key);
   if (result)
   {
    controllerObject = (IDataExchangeControllerObject)hashTable[key];
   }
   return result;
  }

  public IDataExchangeControllerObject this[string key]
  {
   get
   {
    return (IDataExchangeControllerObject)hashTable[key];
   }
   set
   {
    // Setting an existing key throws instead of replacing it, which keeps hashTable and orderArray
    // in step.
    if (!hashTable.ContainsKey(key))
    {
     hashTable[key] = value;
     orderArray.Add(value);
    }
    else
    {
     throw new Exception("Key already exist in collection.");
    }
   }
  }
  public int Count
  {
   get
   {
    return hashTable.Count;
   }
  }
  public object[] ToArray()
  {
   return orderArray.ToArray();
  }
  public void FromArray(object[] objectsArray)
  {
   for (int i = 0; i < objectsArray.Length; i++)
   {
    IDataExchangeControllerObject obj = ((IDataExchangeControllerObject)objectsArray[i]);
    // A repeated PrimarySetString in the array throws on its second occurrence, and the items
    // added before it stay in the collection.
    this[obj.ObjectIdentifier.PrimarySetString] = obj;
   }
  }
  public int IndexOf(string key)
  {
   // A missing key yields null from the indexer, so the result is -1 unless a null value was
   // stored.
   IDataExchangeControllerObject obj = this[key];
   return orderArray.IndexOf(obj);
  }

  public IDataExchangeControllerObject ItemByIndex(int idx)
  {
   return (IDataExchangeControllerObject)orderArray[idx];
  }

  public bool ContainsKey(string key)
  {
   return hashTable.ContainsKey(key);
  }

  public ICollection Values
  {
   // Values and GetEnumerator follow Hashtable order, not insertion order.
   get { return hashTable.Values; }
  }
  public IDictionaryEnumerator GetEnumerator()
  {
   return hashTable.GetEnumerator();
  }
  public DataExchangeControllerObjectDictionary(int capacity)
  {
   hashTable = new Hashtable(capacity);
   orderArray = new ArrayList(capacity);
  }
 }
}
