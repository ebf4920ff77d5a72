/*
 * Collects the invalid node mappings found for one named mapping. The list property returns the
 * live list, so callers can change it directly as well as through AddNotValidNodeMapping.
 */
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
   public class NotValidMapping : INotValidMapping
   {
      private string mappingName;
      private List<INotValidNodeMapping> notValidNodeMappingList;

      public NotValidMapping(string mappingName)
      {
         this.mappingName = mappingName;
         this.notValidNodeMappingList = new List<INotValidNodeMapping>();
      }

      public string MappingName
      {
         get { return this.mappingName; }
      }

      public List<INotValidNodeMapping> NotValidNodeMappingList
      {
         get { return this.notValidNodeMappingList; }
      }

      public void AddNotValidNodeMapping(INotValidNodeMapping notValidNodeMapping)
      {
         // Entries are appended as given; duplicates and null are kept.
         this.notValidNodeMappingList.Add(notValidNodeMapping);
      }
   }
}
