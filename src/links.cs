/*
 * Publishes store links through static fields so other code can read them without a reference to
 * this component. Awake, then Start again, pick the Android or Amazon links by plate_form and, in
 * an iPhone player, replace them with App Store links built from the iOS IDs.
 */
using UnityEngine;


public class links : MonoBehaviour 
{
	public static string rate_us_link=string.Empty;
	
	public static string more_games_link=string.Empty;
	/// <summary>
	/// Only Awake's android branch and the iPhone override assign this, so the Amazon setting keeps
	/// this initial value.
	/// </summary>
	public static string more_games_link1="https://play.google.com/store/apps/details?id=com.example.shootergame";

	/// <summary>
	/// Any value other than android takes the Amazon links.
	/// </summary>
	public game_for plate_form;
	
	public enum game_for
	{
		android,
		amazon
	}
	
	
	
	string  android_app_link="https://play.google.com/store/apps/details?id=com.example.shootergame";
	
	string  android_more_games="https://play.google.com/store/apps/details?id=com.example.shootergame";
	
	public string  ios_rate_app="YOUR_IOS_APP_ID"; 
	
	public string  ios_more_app="YOUR_IOS_APP_ID"; //---- Change this link to  open more games in IOS store

	string amazon_app_link="amzn://apps/android?p=com.example.othergame";
	
	string amazon_more_games="amzn://apps/android?p=com.example.othergame&showAll=1";
	
	void Awake()
	{ 
		if(plate_form==game_for.android)
		{
			rate_us_link=android_app_link;
			more_games_link=android_more_games;
			more_games_link1=android_more_games;

		}
		else
		{
			rate_us_link=amazon_app_link;
			more_games_link=amazon_more_games;
		}
		
		//---------------------------------- This links are for IOS 
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			// Checked after the store choice, so on iPhone these overwrite the links whatever
			// plate_form holds.
			rate_us_link="itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			
			more_games_link="itms-apps://itunes.apple.com/app/id"+ios_more_app;

			more_games_link1="itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}
		
	}
	
	/// <summary>
	/// Repeats Awake's choice, leaving more_games_link1 untouched outside iPhone.
	/// </summary>
	void Start () 
	{
		if(plate_form==game_for.android)
		{
			rate_us_link=android_app_link;
			more_games_link=android_more_games;
		}
		else
		{
			rate_us_link=amazon_app_link;
			more_games_link=amazon_more_games;
		}
		//---------------------------------- This links are for IOS 
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			rate_us_link="itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			
			more_games_link="itms-apps://itunes.apple.com/app/id"+ios_more_app;

			more_games_link1="itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}
	}

}
