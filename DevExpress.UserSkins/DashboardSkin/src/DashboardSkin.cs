/*
 * Exposes four read-only properties, each pairing a name with its lowercase copy followed by a
 * trailing dot.
 */
namespace DevExpress.UserSkins
{
	public class DashboardSkin
	{
		public DashboardSkin()
		{					
		}
		/// <summary>
		/// Each read builds a new array, so changes a caller makes never reach later reads.
		/// </summary>
		public string[] SkinInfo1 { get { return new string[] { "DashboardSkins", "dashboardskins." }; } }
		public string[] SkinInfo2 { get { return new string[] { "DashboardSkin2007Silver", "dashboardskin2007silver." }; } }
		public string[] SkinInfo3 { get { return new string[] { "Dashboard Office 2010 Silver", "dashboard office 2010 silver." }; } }
		public string[] SkinInfo4 { get { return new string[] { "Dashboard Office 2013", "dashboard office 2013." }; } }
	}
}
