using UnityEngine;

public class larkiAnimation1 : MonoBehaviour 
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
		
		// Walks only while PlayerCode.pssngr3 is set, at 0.06 units per frame.
		if(PlayerCode.pssngr3)
		{
			anim.Play();
			gameObject.transform.Translate(Vector3.forward*0.06f);
		}
	
	}
}
