// Stand-in for the nend ad plugin: no ad network is reached and no ad is drawn. A load succeeds
// when both keys are given; a show succeeds once a load has. Nothing raises AdClicked.
using System;
using NendUnityPlugin.Common;

namespace NendUnityPlugin.Common {

	public enum NendAdInterstitialStatusCode {
		Success, FailedAdRequest
	}

	public enum NendAdInterstitialShowResult {
		AdShowSuccess, AdLoadIncomplete
	}

	public enum NendAdInterstitialClickType {
	}
}

namespace NendUnityPlugin.AD {

	public class NendAdInterstitialLoadEventArgs : EventArgs {
		public NendAdInterstitialStatusCode StatusCode { get; set; }
	}

	public class NendAdInterstitialShowEventArgs : EventArgs {
		public NendAdInterstitialShowResult ShowResult { get; set; }
	}

	public class NendAdInterstitialClickEventArgs : EventArgs {
		public NendAdInterstitialClickType ClickType { get; set; }
	}

	public class NendAdInterstitial {
		public static readonly NendAdInterstitial Instance = new NendAdInterstitial ();
		public event EventHandler<NendAdInterstitialLoadEventArgs> AdLoaded;
		public event EventHandler<NendAdInterstitialShowEventArgs> AdShown;
		public event EventHandler<NendAdInterstitialClickEventArgs> AdClicked;
		bool _loaded;

		public void Load (string apiKey, string spotId) {
			_loaded = !string.IsNullOrEmpty (apiKey) && !string.IsNullOrEmpty (spotId);
			AdLoaded?.Invoke (this, new NendAdInterstitialLoadEventArgs {
				StatusCode = _loaded ? NendAdInterstitialStatusCode.Success : NendAdInterstitialStatusCode.FailedAdRequest
			});
		}

		public void Show () {
			AdShown?.Invoke (this, new NendAdInterstitialShowEventArgs {
				ShowResult = _loaded ? NendAdInterstitialShowResult.AdShowSuccess : NendAdInterstitialShowResult.AdLoadIncomplete
			});
		}
	}
}
