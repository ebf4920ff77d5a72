/*
 * Resolves a class mechanism name to a class through the session metadata. If the mechanism
 * supports exactly one class, that class is returned. Otherwise the parent of the first listed
 * class is returned. An unknown mechanism or a missing class list yields null.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Reports
{
  public class Utils: JalvoVan.Solutions.PLMDB.Utils
  {
    /// <summary>
    /// Get SmClass by ClassMechanism name
    /// </summary>
    /// <param name="smSession">session</param>
    /// <param name="sClassMechanismName">class mechanism name</param>
    /// <returns>SmClass</returns>
    public static ISmClass SmClassByClassMechanismName(ISmSession smSession, string sClassMechanismName)
    {
      try
      {
        ISmClassMechanism smClassMechanism = smSession.MetaInfo.get_ClassMechanismByName(sClassMechanismName);
        if (smClassMechanism != null)
        {
          ISmClasses smSupportedClasses = smClassMechanism.SupportedClasses;
          if (smSupportedClasses == null) return null;
          if (smSupportedClasses.Count == 1)
          {
            return smSupportedClasses[0];
          }
          else
          {
            // With several supported classes, the parent is looked up by the first class's
            // SuperClassId rather than taken from the list.
            return smSession.MetaInfo.get_SmClass(smSupportedClasses[0].SuperClassId);
          }
        }
        else
        {
          return null;
        }
      }
      catch
      {
        throw;
      }
    }
  }
}
