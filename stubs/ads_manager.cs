// Stands in for the ad and billing services: an ad prints that it would show, and a purchase
// answers unpaid.
using UnityEngine;

public class ads_manager : MonoBehaviour {

	public void start_ad () {
		Debug.Log ("An ad would show here");
	}

	public void start_ad_dev () {
		Debug.Log ("A developer ad would show here");
	}

	public void buy_remove_ads () {
		Debug.Log ("Remove ads: the purchase was not completed, ads stay");
	}
}
