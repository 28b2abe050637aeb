/*
 * Shows image_2 on this object's UI Image when a stored preference equals "yes", otherwise
 * image_1; Start checks "Music" or "Sound" according to Ismusic, and each swap method rechecks one
 * key.
 */
using UnityEngine;
using UnityEngine.UI;

public class sprite_switch : MonoBehaviour
{
	public Sprite image_1;
	public Sprite image_2;
	public bool Ismusic;
	Image image_com;

	SpriteRenderer spriteRenderer;
	void Start()
	{
		image_com = gameObject.GetComponent<Image>();

		if (Ismusic == true)
		{
			if (PlayerPrefs.GetString("Music") == "yes")
			{
				image_com.sprite = image_2;
			}
			else
			{
				image_com.sprite = image_1;
			}
		}
		if (Ismusic == false)
		{
			if (PlayerPrefs.GetString("Sound") == "yes")
			{
				image_com.sprite = image_2;
			}
			else
			{
				image_com.sprite = image_1;
			}
		}
	}
	/// <summary>
	/// Checks "Music" whatever Ismusic holds, and needs Start to have set image_com first.
	/// </summary>
	public void sprite_swap()
	{
		if (PlayerPrefs.GetString("Music") == "yes")
		{
			image_com.sprite = image_2;
		}
		else
		{
			image_com.sprite = image_1;
		}
	} 
	public void sprite_swap2()
	{
		if (PlayerPrefs.GetString("Sound") == "yes")
		{
			image_com.sprite = image_2;
		}
		else
		{
			image_com.sprite = image_1;
		}
	}
}
