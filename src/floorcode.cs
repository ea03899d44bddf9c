using UnityEngine;

/// <summary>
/// Has no behaviour, so attaching it changes nothing at runtime.
/// </summary>
public class floorcode : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
