/*
 * Loads the mainmenu scene as soon as this object starts.
 */
using UnityEngine;

[System.Serializable]
public class splash : MonoBehaviour
{
	public virtual void Start ()
	{
		Application.LoadLevel("mainmenu");
	}
	
	
	public virtual void Update ()
	{
	
	}
}
