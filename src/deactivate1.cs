/*
 * Each time this component starts, it moves a static counter through 1, 2, 3, 0 and saves it as
 * count. It then activates downloadobj1 when the count is 0 and downloadobj when it is 2.
 */
using UnityEngine;

public class deactivate1 : MonoBehaviour {

public GameObject  downloadobj;
	public GameObject  downloadobj1;
	
	int count=0;
	
	/// <summary>
	/// Static, so it keeps its value across scene loads within one run but starts at 0 again when
	/// the app restarts. It is never read back from the saved count.
	/// </summary>
	static int count1=0;
	
	// Use this for initialization
	void Start () {
	
		if (count1 < 3) {
				
			count1 = count1 + 1;
			
			PlayerPrefs.SetInt("count",count1);
				
		} else {
			
				count1 = 0; 
				PlayerPrefs.SetInt("count",count1);
				
		}
		
		// Reads back the value just saved, so count always equals count1 here.
		count=PlayerPrefs.GetInt("count");
		
		if(count==0)
		{
			downloadobj1.active=true;	
		}//count=0	
		else if(count==2){
			
				downloadobj.active=true;
		}
		
		Debug.Log("count :"+count);
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
