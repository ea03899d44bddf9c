using UnityEngine;

public class larkiAnimationFOr1 : MonoBehaviour 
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
		// Walks only while PlayerCode.pssngr1 is set, at 0.06 units per frame.
		if(PlayerCode.pssngr1)
		{
			anim.Play();
			gameObject.transform.Translate(Vector3.forward*0.06f);
		}
		
	
	}
}
