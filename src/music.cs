/*
 * At startup, plays or stops the attached audio source depending on whether the stored "sound"
 * preference equals 1.
 */
using UnityEngine;

[System.Serializable]
public class music : MonoBehaviour
{
	public virtual void Start ()
	{
		musiconoff();
	}
	
	public virtual void Update ()
	{

	}
	
	public virtual void musiconoff ()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			audio.Play();
		}else {
			audio.Stop();
		}
	}
}
