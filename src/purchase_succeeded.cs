/*
 * Handles store purchase results and the no-ads flag. Awake makes sure ads_bought exists in
 * PlayerPrefs and sets the static should_show_ads from it. ads_purchased_CB saves the purchase and
 * stops ads through GoogleMobileAdsImplement on the same object. Each coins callback adds one
 * entry of store.deals_prices to total_coins and notifies the current scene.
 */
using UnityEngine;

public class purchase_succeeded : MonoBehaviour {

	public static bool should_show_ads;
	int scene_no;
	
	
	
	void OnLevelWasLoaded(int level) {	
		scene_no = level;	
		
	
	}
	
	void Awake() {
		set_ads_playerprefs();
		check_should_show_ads();
	}
	
	
	void Start () {
		
	
	}
	
	public void ads_purchased_CB(){
	
		PlayerPrefs.SetInt("ads_bought", 1);
		should_show_ads = false;
		
		GoogleMobileAdsImplement admob = gameObject.GetComponent<GoogleMobileAdsImplement>() as GoogleMobileAdsImplement;
		if(admob != null) {
			admob.finish_ads();
		}
	}
	
	public void coins1PurchaseSuccessCb() {
		print("coins1PurchaseSuccessCb");
		int total = store.deals_prices[0];
		set_coins_value(total);
	}
	
	public void coins2PurchaseSuccessCb() {
	
		int total = store.deals_prices[1];
		set_coins_value(total);
	}
	
	public void coins3PurchaseSuccessCb() {
		
		int total = store.deals_prices[2];
		set_coins_value(total);
	}
	
	public void coins4PurchaseSuccessCb() {
		int total = store.deals_prices[3];
		set_coins_value(total);
	}
	
	
	public void set_coins_value(int value) {
		int coin_value = PlayerPrefs.GetInt("total_coins");
		coin_value += value;
		PlayerPrefs.SetInt("total_coins", coin_value);
		
		// scene_no is set only by OnLevelWasLoaded, so it stays 0 until a scene load is reported.
		// Scene 0 notifies the main camera, scene 1 notifies the in-game GUI, and any other scene
		// gets no message.
		switch(scene_no){
			case 0:
				if(Camera.main != null) {
					Camera.main.SendMessage("coins_increased");
				}
				else {
					print ("Camera not found");
				}
				break;
			
			case 1:
				if(GameObject.FindGameObjectWithTag("ingamegui") != null) {
					GameObject temp = GameObject.FindGameObjectWithTag("ingamegui");
					temp.SendMessage("coins_increased");
				}
				break;
		}
	}
	
	public void set_ads_playerprefs() {
		if(!PlayerPrefs.HasKey("ads_bought")) {
			PlayerPrefs.SetInt("ads_bought", 0);
		}
	}
	
	public void check_should_show_ads() {
		if(PlayerPrefs.GetInt("ads_bought") == 1) {
			should_show_ads = false;
			return;
		}
		
		should_show_ads = true;
	}	
	
}
