using System.Runtime.InteropServices;
using MELRIRIA.Utilities.Enums;

namespace MELRIRIA.OpenSpace
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Site
  {
    /// <summary>
    /// Site state as CheckSiteStatus found it.
    /// </summary>
    public SiteStatus Status { get; set; }

    public string StatusDescription { get; set; }
  }
}
