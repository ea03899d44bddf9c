using UnityEngine;

public class larkiAnimation : MonoBehaviour 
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
		if(PlayerCode.pssngr1)
		{
			anim.Play();
			// Moves 0.06 units per frame, so speed depends on frame rate: 60 fps gives 3.6 units
			// per second.
			gameObject.transform.Translate(Vector3.forward*0.06f);
		}
		
		// When both flags are set, it moves 0.12 units per frame.
		if(PlayerCode.pssngr2)
		{
			anim.Play();
			gameObject.transform.Translate(Vector3.forward*0.06f);
		}
	
	}
}
