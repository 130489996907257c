/*
 * Test scene that shows an interstitial ad on each mouse press and counts the presses on screen.
 * It also reports load, show and click events from the ad plugin in a text field.
 */
using UnityEngine;
using NendUnityPlugin.Common;
using NendUnityPlugin.AD;
using UnityEngine.UI;

public class test : MonoBehaviour {
	public Text count;
	public Text comment;
	private int _count=0;

	void Awake () {
		// Subscribing in Awake registers the handlers before any input can request an ad.
		NendAdInterstitial.Instance.AdLoaded += OnFinishLoadInterstitialAd;
		NendAdInterstitial.Instance.AdShown += OnShowInterstitialAd;
		NendAdInterstitial.Instance.AdClicked += OnClickInterstitialAd;
	}

	void Start () {
		count.text = _count.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			AdvertisementShower.ShowInterstitialAdvertisement();
			// The counter tracks presses, not ads actually shown.
			_count++;
			count.text = _count.ToString ();
		}
	}

	/// <summary>
	/// インタースティシャル広告読み込み完了時に通知されます。
	/// </summary>
	/// <param name="sender">イベントの発生源</param>
	/// <param name="args">広告読み込み結果</param>
	public void OnFinishLoadInterstitialAd(object sender, NendAdInterstitialLoadEventArgs args)
	{
		// Only the message is shown; the load status read below does not change the display.
		comment.text =  "広告のロード完了イベントを受け取りました。";
		NendAdInterstitialStatusCode statusCode = args.StatusCode;
	}
	
	/// <summary>
	/// インタースティシャル広告クリック時に通知されます。
	/// </summary>
	/// <param name="sender">イベントの発生源</param>
	/// <param name="args">クリック情報</param>
	public void OnClickInterstitialAd(object sender, NendAdInterstitialClickEventArgs args)
	{
		comment.text =  "広告のクリックイベントを受け取りました。";
		NendAdInterstitialClickType clickType = args.ClickType;
	}
	
	/// <summary>
	/// インタースティシャル広告表示時に通知されます。
	/// </summary>
	/// <param name="sender">イベントの発生源</param>
	/// <param name="args">表示結果</param>
	public void OnShowInterstitialAd(object sender, NendAdInterstitialShowEventArgs args)
	{
		comment.text =  "広告の表示イベントを受け取りました。";
		NendAdInterstitialShowResult result = args.ShowResult;
	}
}
