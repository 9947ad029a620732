/*
 * Plain settings holder for the service web address, the binding file name and an error file path,
 * with no logic of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace MELRIRIA.OpenSpace
{
 [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("2C3BFD68-1756-38BD-BC47-7DEA53B0CB40")]
  public class Configuration
  {
    public string WebAddress { get; set; }

    public string BindgingFile { get; set; }

    public string ErrorFile { get; set; }
  }
}
