// Stand-in for the AmberGame ad and remote-setting services: no network. The ads manager keeps the
// banner state and the places that asked for an ad; the remote settings say classic unless a test or
// the host sets them otherwise. Both are kept across scene loads.
using System.Collections.Generic;
using Rooster;

namespace AmberGame {
	public class AmberSingleton<T> : SingletonGame<T> where T : MonoBase, new() {
		public override void Awake() {
			base.Awake();
			DontDestroyOnLoad(gameObject);
		}
	}

	public class AmberAdsManager : AmberSingleton<AmberAdsManager> {
		public bool banner;
		public readonly List<string> places = new List<string>();

		public void ShowBanner() {
			banner = true;
		}

		public void HideBanner() {
			banner = false;
		}

		public void Action(string place) {
			places.Add(place);
		}
	}

	public class AmberExecute : AmberSingleton<AmberExecute> {
		public bool classic = true, mapClassic = true;

		public static bool IsClassic() {
			return Instance.classic;
		}

		public static bool IsMapClassic() {
			return Instance.mapClassic;
		}
	}
}
