/*
 * Exposes four read-only properties, each building a two-element string array with a name at index
 * 0 and a lowercase string ending in a period at index 1.
 */
namespace DevExpress.UserSkins {
	public class TORRAZOSkin {
		public TORRAZOSkin() {
		}
		public string[] SkinInfo1 {
			get {
				// Each get allocates a new array, so a caller that changes the returned elements
				// does not affect later reads.
				string[] info = new string[2];
				info[0] = "VelriVio";
				info[1] = "velrivio.";
				return info;
			}
		}
		public string[] SkinInfo2 {
			get {
				string[] info = new string[2];
				info[0] = "TORRAZOSkin2007Silver";
				info[1] = "rpeskin2007silver.";
				return info;
			}
		}
		public string[] SkinInfo3 {
			get {
				string[] info = new string[2];
				info[0] = "TORRAZO Office 2010 Silver";
				info[1] = "torrazo office 2010 silver.";
				return info;
			}
		}
		public string[] SkinInfo4 {
			get {
				string[] info = new string[2];
				info[0] = "TORRAZO Office 2013";
				info[1] = "torrazo office 2013.";
				return info;
			}
		}
	}
}
