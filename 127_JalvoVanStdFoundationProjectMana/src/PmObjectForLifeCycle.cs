using System;
using System.Collections.Specialized;
using JalvoVan.Std.Collections;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
   /// <summary>
   /// Summary description for PmObjectForLifeCycle.
   /// </summary>
   internal class PmObjectForLifeCycle : IPmObjectForLifeCycle
   {
      private WBSObject pmObject;
      private ILifeCycleInstructions lifeCycleInstructions;

      internal PmObjectForLifeCycle(WBSObject pmObject, ILifeCycleInstructions lifeCycleInstructions)
      {
         // Stored as given; the wrapper does not copy the work item, so later changes to it are
         // seen through this entry.
         this.pmObject = pmObject;
         this.lifeCycleInstructions = lifeCycleInstructions;
      }

      public object PMObject
      {
         get { return pmObject; }
      }

      public ILifeCycleInstructions LifeCycleInstructions
      {
         get { return lifeCycleInstructions; }
      }
      /// <summary>
      /// Gets the value of the specified attribute.
      /// </summary>
      public object this[string attributeName]
      {
         // Attribute names are matched case-insensitively, so "object_id" and "OBJECT_ID" both
         // work.
         get 
         {
            object returnObject = null;
            if (String.Compare(attributeName, "OBJECT_ID", true) == 0)
            {
               returnObject = pmObject.ObjectId;
            }
            else if (String.Compare(attributeName, "CLASS_ID", true) == 0)
            {
               returnObject = pmObject.ClassId;
            }
            
            // Any name other than OBJECT_ID or CLASS_ID returns null instead of throwing.
            return returnObject;
         }
      }


      /// <summary>
      /// Gets a list of the names of the included attributes. Note: its suppose to bee only names in this list why this field is not used.
      /// </summary>
      public StringCollection AttributeNames
      {
         // Always null, so callers must not enumerate this list.
         get { return null; }
      }


      /// <summary>
      /// Nothing in this class raises this event, so subscribers are never called from here.
      /// </summary>
      private IndexedItemChangedEventHandler changed;

      public event IndexedItemChangedEventHandler Changed
      {
         add
         {
            changed += value;
         }

         remove
         {
            changed -= value;
         }
      }
   }
}
