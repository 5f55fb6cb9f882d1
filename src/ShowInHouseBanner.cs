/*
 * Shows an in-house banner and interstitial using sprites and settings from JsonParsing. On enable
 * it hides the banner, then after 1 s polls every 0.1 s. Each image appears once its sprite exists
 * and its flag reads "true" or "True". The image is sized to the texture's pixel width and height,
 * and its polling stops. The banner hides after str_banner_duration seconds. The two public URL
 * methods open the marketing links.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowInHouseBanner : MonoBehaviour
{

	public GameObject banner;
	public GameObject intertitial;


	/// <summary>
	/// Static, so it keeps its value across re-enables and scene loads, and the interstitial is
	/// shown at most once while it is non-zero.
	/// </summary>
	public static int counter = 0;
	void OnEnable()
	{


		banner.gameObject.SetActive(false);
		InvokeRepeating("ProcessBannerUrl", 1, 0.1f);
		InvokeRepeating("ProcessIntertitialUrl", 1, 0.1f);
		
		
		

	}
	void ProcessBannerUrl() 
	{
		if (JsonParsing.spriteImageBanner) 
		{
			if (JsonParsing.str_banner == "true"|| JsonParsing.str_banner == "True") 
			{
				banner.gameObject.SetActive (true);

				banner.GetComponent<Image> ().sprite = JsonParsing.spriteImageBanner;
				int newWidth = JsonParsing.spriteImageBanner.texture.width;
				int newHeight = JsonParsing.spriteImageBanner.texture.height;
				banner.GetComponent<Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(newWidth, newHeight);
				// The invariant culture makes "2.5" parse as 2.5 seconds on any device locale. A
				// non-numeric value throws before CancelInvoke, so polling continues and retries.
				Invoke("HideInHouseBanner", float.Parse(JsonParsing.str_banner_duration, System.Globalization.CultureInfo.InvariantCulture));

				CancelInvoke("ProcessBannerUrl");
				return;
            }

		} 
		// Reached on every tick while the sprite is missing or the flag is not "true"/"True", so
		// the banner stays hidden.
		banner.gameObject.SetActive(false);
	}
	void ProcessIntertitialUrl() 
	{
		if (JsonParsing.spriteImageIntertitial) 
		{
			if (JsonParsing.str_interstitial == "true"|| JsonParsing.str_interstitial == "True") 
			{
				if (counter == 0)
				{
					intertitial.gameObject.SetActive (true);

					intertitial.GetComponent<Image> ().sprite = JsonParsing.spriteImageIntertitial;
					int newWidth = JsonParsing.spriteImageIntertitial.texture.width;
					int newHeight = JsonParsing.spriteImageIntertitial.texture.height;
					intertitial.GetComponent<Image> ().GetComponent<RectTransform> ().sizeDelta = new Vector2 (newWidth, newHeight);

					CancelInvoke ("ProcessIntertitialUrl");
					counter++;

				}
				// When counter is already non-zero, the method returns without hiding, so an
				// interstitial that is already showing stays up.
				return;

			}
		} 
		intertitial.gameObject.SetActive(false);
	}

	public void InHouseBannerUrl()
	{
		Application.OpenURL(JsonParsing.str_banner_mkturl);
	}

	public void InHouseIntertitialUrl()
	{
		Application.OpenURL(JsonParsing.str_interstitial_mkturl);
	}
	public void HideInHouseBanner()
	{
		banner.gameObject.SetActive(false);
	}

}
