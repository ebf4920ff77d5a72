/*
 * Keeps mapping conditions in an ArrayList in insertion order and casts on read; duplicates and
 * null are accepted.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.XMLMappings
{
   public class MappingConditionsList : IMappingConditions
   {
      #region IMappingConditions Members

      private ArrayList list = new ArrayList();

      public void Add(IMappingCondition mappingCondition)
      {
         list.Add(mappingCondition);
      }

      public void Remove(IMappingCondition mappingCondition)
      {
         // Removes only the first equal entry and does nothing when none matches.
         list.Remove(mappingCondition);
      }

      public void RemoveAt(int index)
      {
         list.RemoveAt(index);
      }

      public IMappingCondition this[int index]
      {
         get
         {
            return (IMappingCondition)list[index];
         }
      }

      public int Count
      {
         get { return list.Count; }
      }

      /// <summary>
      /// Adding or removing during enumeration makes the next MoveNext throw, so removals made
      /// during a pass go by index through RemoveAt.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         return list.GetEnumerator();
      }

      #endregion

   }
}
