/*
 * Plays a one-time cutscene when the Player enters this trigger: it swaps cameras, makes the
 * player's Rigidbody kinematic and starts the bulldozer Animator. Invoke then chains
 * afteranimation1 after 5 seconds, which shows the blackout, and afteranimation 3 seconds later,
 * which restores the camera and physics and swaps the crop objects.
 */
using UnityEngine;

public class croptregger : MonoBehaviour {
public GameObject	camon;
public GameObject	camoff;
public GameObject	cropoff;
public GameObject	cropon;
public GameObject	blackout;
public GameObject	blackoutoff;
public GameObject	crop2;
public GameObject	bulldozer;
/// <summary>
/// Cleared on the first entry, so later entries do nothing.
/// </summary>
private bool ones;
	// Use this for initialization
	void Start () {
ones = true;	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && ones)
		{
		camoff.SetActive(false);
		camon.SetActive(true);
		GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
		
		bulldozer.GetComponent<Animator>().enabled = true; 
		ones = false;
		Invoke("afteranimation1", 5f);
		

		
		
		}
	}
		void afteranimation()
		{
		
		crop2.SetActive(false);
		GameObject.FindGameObjectWithTag("Cropson").transform.GetChild(0).gameObject.SetActive(true);
		cropoff.SetActive(false);
  		blackoutoff.SetActive(true);
		blackout.SetActive(false);
		camoff.SetActive(true);
		camon.SetActive(false);
		GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
		blackoutoff.SetActive(true);
		blackout.SetActive(false);
		Invoke("gamecomplete",1);
		
		}
	void afteranimation1()
	{
		blackout.SetActive(true);
	Invoke("afteranimation",3);
	}
	
	void gamecomplete()
	{
	}
	
}
