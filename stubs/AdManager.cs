// Stand-in for the maker's ad manager (com.dornetro.unityLibraries.LS.AdManager), an ad service:
// it keeps which ads show and where, and shows nothing.
using System.Collections.Generic;

namespace com.dornetro.unityLibraries.LS {

	public class AdManager {
		public class Ad {
			public bool shown;
			public float x, y;
			public void Move(float x, float y) { this.x = x; this.y = y; }
		}

		private static AdManager instance;
		private readonly Dictionary<string, Ad> ads = new Dictionary<string, Ad>();

		public static AdManager GetInstance() {
			if (instance == null) instance = new AdManager();
			return instance;
		}

		public Ad Get(string name) {
			if (!ads.ContainsKey(name)) ads[name] = new Ad();
			return ads[name];
		}

		public void HideAll() {
			foreach (Ad ad in ads.Values) ad.shown = false;
		}

		public void ShowSelect(params string[] names) {
			foreach (string name in names) Get(name).shown = true;
		}
	}
}
