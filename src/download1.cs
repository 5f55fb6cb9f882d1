using System;
using UnityEngine;

[System.Serializable]
public class download1 : MonoBehaviour
{
    public GameObject downloadobj;
    private int count;

    public virtual void Start() {
        // PlayerPrefs.GetInt returns 0 when "count" is unset, so the stored value steps
        // 1,2,3,4,5,0 and repeats over successive Start calls.
        count = PlayerPrefs.GetInt("count");
        if (count >= 5)
            PlayerPrefs.SetInt("count", 0);
        else
        {
            count++;
            PlayerPrefs.SetInt("count", count);
        }
    }
    /// <summary>
    /// Opens the store page when the mouse is released, then hides downloadobj.
    /// </summary>
    public virtual void OnMouseUp() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        downloadobj.active = false;
    }
    public virtual void Update() {
    }
}
