using UnityEngine;

/// <summary>
/// Checks for wheel, Player and newplayer contacts with the water, on both collisions and triggers.
/// </summary>
public class waterscript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision other)
    {
       if (other.gameObject.tag == "wheel")
        {

        }
       if(other.gameObject.tag == "Player")
        {
           
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "wheel")
        {

        }
        if (other.gameObject.tag == "Player")
        {
           
        }
        if (other.gameObject.tag == "newplayer")
        {
            
        }

    }
}
