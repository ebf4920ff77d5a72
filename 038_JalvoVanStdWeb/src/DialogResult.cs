/*
 * Outcome a dialog ends with: Ok (0) or Cancel (1); the enum is serializable.
 */
using System;

namespace JalvoVan.Std.Web
{
  [Serializable]
  public enum DialogResult
  {
    Ok,
    Cancel
  }
}
