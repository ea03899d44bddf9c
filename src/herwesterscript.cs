/*
 * While a collider tagged "trallystart" or "tralltysart2" stays in this trigger, it swaps the
 * start player, cart, camera and ring for the matching playable player and camera. The second tag
 * also switches from map1 to map2.
 */
using UnityEngine;

public class herwesterscript : MonoBehaviour 
{
	
	public GameObject player;
	public GameObject startplayer;
	public GameObject Starttraly;
	public GameObject offcam;
	public GameObject startcam;
	public GameObject ring;
	
	public GameObject player2;
	public GameObject startplayer2;
	public GameObject map1;
	public GameObject map2;
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
	/// <summary>
	/// Runs every physics step while the overlap lasts, so these SetActive calls repeat.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "trallystart")
		{
			player.SetActive(true);
			startcam.SetActive(true);
			startplayer.SetActive(false);
			Starttraly.SetActive(false);
			offcam.SetActive(false);
			ring.SetActive(false);
		}
		if(other.tag == "tralltysart2")
		{map2.SetActive(true);
			player2.SetActive(true);
			startcam.SetActive(true);
			startplayer2.SetActive(false);
			Starttraly.SetActive(false);
			offcam.SetActive(false);
			ring.SetActive(false);
			map1.SetActive(false);
		}
	}
}
