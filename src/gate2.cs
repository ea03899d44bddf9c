using UnityEngine;

public class gate2 : MonoBehaviour 
{
	bool ones;
	public GameObject gate1;
	public GameObject ae;
	
	// Use this for initialization
	void Start () 
	{
	ones = true;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		// Only objects tagged newplayer open the gates, and only on the first entry. Enabling each
		// Animator starts its animation.
		if(other.tag == "newplayer" && ones)
		{
			gate1.GetComponent<Animator>().enabled = true;
			ae.GetComponent<Animator>().enabled = true;
			ones = false;
		}
	}
}
