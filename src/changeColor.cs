/*
 * Tints the fourth material of this object's Renderer from the saved "bus" preference at Start:
 * values 2 to 5 pick white, red, gray or blue, and any other value leaves it unchanged.
 */
using UnityEngine;

public class changeColor : MonoBehaviour 
{
	private Renderer mat;
	private Material[] mats;
	
	// Use this for initialization
	void Start () 
	{
		mats  = gameObject.GetComponent<Renderer>().materials;
		
		if (PlayerPrefs.GetInt("bus") == 2)
		{
			mats[3].color = Color.white;
		}
		if (PlayerPrefs.GetInt("bus") == 3)
		{
			mats[3].color = Color.red;
		}
		if (PlayerPrefs.GetInt("bus") == 4)
		{
			mats[3].color = Color.gray;
		}
		if (PlayerPrefs.GetInt("bus") == 5)
		{
			mats[3].color = Color.blue;
		}
	}

	// Update is called once per frame
	void Update () 
	{

	}
}
