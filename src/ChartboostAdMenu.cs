using UnityEngine;

/// <summary>
/// The menu's interstitial: shown before a stage loads; the stage loads when it closes, or at once when
/// no ad is ready.
/// </summary>
public class ChartboostAdMenu : MonoBehaviour {

	public MenuNGUI menu;

	void Start () {
		AdNetwork.Cache();
	}

	void OnEnable () {
		AdNetwork.closed += AdEnded;
	}

	void OnDisable () {
		AdNetwork.closed -= AdEnded;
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
		menu.LoadScene();
	}
}
