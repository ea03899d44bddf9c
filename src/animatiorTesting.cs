using UnityEngine;

public class animatiorTesting : MonoBehaviour 
{
	private Animation anim;
	
	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so the default clip resumes whenever it stops.
		anim.playAutomatically = true;
		anim.Play();
	}
}
