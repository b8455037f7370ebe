using System;
using System.IO;

namespace Common
{
  /// <summary>
  /// Folders shared by the installer and the program.
  /// </summary>
  public static class Paths
  {
    /// <summary>
    /// The folder under the common application data folder that the installer writes
    /// program-name.ini to and SkinningManager reads it from.
    /// </summary>
    public static string SkinningPath
    {
      get
      {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Metadata.PRODUCT, "Skinning");
      }
    }
  }
}
