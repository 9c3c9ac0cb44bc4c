// Stand-in for the game's AdMob plug-in (an ad service): each call prints what an ad would do. No ads are
// fetched or shown.
using UnityEngine;

public class ShowAdmob {
	public static ShowAdmob Instance { get; } = new ShowAdmob();

	public void RequestShowBigBanner() {
		Debug.Log("Ad: a big banner would be requested");
	}

	public void ShowBigBanner() {
		Debug.Log("Ad: a big banner would be shown");
	}
}//end class ShowAdmob
