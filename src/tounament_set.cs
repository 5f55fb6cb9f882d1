/*
 * Defines a MonoBehaviour whose Start and Update bodies are empty, adding no behavior.
 */
using UnityEngine;

[System.Serializable]
public class tounament_set : MonoBehaviour
{
	public virtual void Start ()
	{
		
	}
	public virtual void Update ()
	{
		
	}
}
