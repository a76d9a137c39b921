/*
 * Provides a cache directory lookup that always returns an empty string.
 */
namespace BriviVik.Mgmt {
	public class Activity {
		public string getCacheDir() {
			return "";
		}
	}
}
