/*
 * Plain data holder for one person linked to a client: identity, name, email, and whether they get
 * notifications and may approve.
 */
using System.Runtime.InteropServices;

namespace MELRIRIA.OpenSpace
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class ClientUser
  {
    public string ID { get; set; }

    public string Surname { get; set; }

    public string Forename { get; set; }

    public string Email { get; set; }

    public bool ReceiveNotifications { get; set; }

    public bool CanApprove { get; set; }
  }
}
