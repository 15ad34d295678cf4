using UnityEngine;

/// <summary>
/// The levels' interstitial: cached at start and again after each replay. After an ad, or at once when
/// none is ready, GUIManager's flags say whether the game replays or the coins are doubled.
/// </summary>
public class ChartboostAdLevels : MonoBehaviour {

	public GUIManager guiManager;

	/// <summary>
	/// True once an ad was asked for; GUIManager.Replay clears it so CachedOnReplay asks again.
	/// </summary>
	public bool _cache;

	void Start () {
		CachedOnReplay();
	}

	void OnEnable () {
		AdNetwork.closed += AdEnded;
	}

	void OnDisable () {
		AdNetwork.closed -= AdEnded;
	}

	public void CachedOnReplay () {
		if(!_cache)
		{
			AdNetwork.Cache();
			_cache = true;
		}
	}

	public void AdsCached () {
		if(AdNetwork.IsReady())
		{
			guiManager.AdsAvailable(true);
		}
		else
			guiManager.AdsUnavaible();
	}

	public void AdsCachedIOS () {
		AdsCached();
	}

	public void ShowAd () {
		if(AdNetwork.IsReady())
		{
			AdNetwork.Show();
		}
		else
			AdEnded();
	}

	void AdEnded () {
		if(GUIManager.replayAd)
		{
			guiManager.Replay();
		}
		else if(GUIManager.doubleCoinsAd)
		{
			guiManager.AdsDoubleCoins();
		}
	}
}
