using UnityEngine;
using System.Collections;
using System.Reflection;
using Newtonsoft.Json.Linq;

/// <summary>
/// Fetches the in-house ad settings and their two images into the static fields that the ad
/// scripts read. Each str_ field takes the JSON key of its name less "str_"; a missing key leaves
/// it null, which the callers read as off.
/// </summary>
public class JsonParsing : MonoBehaviour {

	public string settings_url;

	public static string str_AMbanner_onloading;
	public static string str_AMinterstitial_oncomplete;
	public static string str_AMinterstitial_onfail;
	public static string str_AMinterstitial_onpause;
	public static string str_SAinterstitial_onpause;
	public static string str_SAinterstitial_quick;
	public static string str_SAinterstitial_tournament;
	public static string str_SAinterstitial_onsetting;
	public static string str_SAinterstitial_oncomplete;
	public static string str_SAinterstitial_onfail;
	public static string str_SAinterstitial_onloading;
	public static string str_banner;
	public static string str_banner_duration;
	public static string str_banner_mkturl;
	public static string str_interstitial;
	public static string str_interstitial_imgurl;
	public static string str_interstitial_mkturl;

	public static Sprite spriteImageBanner;
	public static Sprite spriteImageIntertitial;

	IEnumerator Start () {
		WWW www = new WWW (settings_url);
		yield return www;
		JObject json = JObject.Parse (www.text);
		foreach (FieldInfo field in typeof(JsonParsing).GetFields (BindingFlags.Public | BindingFlags.Static))
			if (field.Name.StartsWith ("str_"))
				field.SetValue (null, (string)json [field.Name.Substring (4)]);

		WWW banner = new WWW ((string)json ["banner_imgurl"]);
		yield return banner;
		spriteImageBanner = MakeSprite (banner.texture);

		WWW intertitial = new WWW (str_interstitial_imgurl);
		yield return intertitial;
		spriteImageIntertitial = MakeSprite (intertitial.texture);
	}

	static Sprite MakeSprite (Texture2D texture) {
		return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	}
}
