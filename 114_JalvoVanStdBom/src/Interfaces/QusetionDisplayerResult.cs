namespace JalvoVan.Std.Bom.Interfaces
{
   /// <summary>
   /// Result enumeration type of the Yes/No question
   /// </summary>
   public enum QusetionDisplayerResult
    {
       /// <summary>
       /// The answer is 'Yes'
       /// </summary>
       Yes,
      
	   /// <summary>
       /// The answer is 'No'
       /// </summary>
		No
    }   
}
