using UnityEngine;

public class endpoint : MonoBehaviour
{
	public GameObject levelCompletePanel;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Runs on every Player entry. Activating an already open panel changes nothing.
		if(other.tag == "Player" )
			{
					levelCompletePanel.SetActive(true);
			}
	}
}
