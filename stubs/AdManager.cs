// Stand-in for the ads and in-app purchase service, which is not rebuilt here. Nothing is shown or
// sold: a page change is logged, a purchase is never paid, and a reward video counts as watched.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour {

	public static AdManager instance;

	public enum PageType { Menu, LvlSelection, InGame, LC, LF, PreLF, Upgrade }

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void RunActions(PageType page, int level, int cash)
	{
		Debug.Log("Ads: " + page + " page, level " + level + ", cash " + cash);
	}

	// The store answers unpaid: nothing is bought and the callback hears false.
	public void BuyItem(int item, bool showdialog, Action<bool> callback)
	{
		Debug.Log("Store: item " + item + " offered, not paid");
		if (callback != null)
		{
			callback(false);
		}
	}

	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		Debug.Log("Ads: reward video watched to its end");
		callback(true);
	}
}
