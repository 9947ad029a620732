/*
 * Plain data holder pairing a user name with an integer ID.
 */
namespace DaltaRen.UI.Controls
{
    public class ReportsTo
    {
        public string UserName { get; set; }
        public int UserID { get; set; }
    }
}
