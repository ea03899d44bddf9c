using UnityEngine;

/// <summary>
/// Counts trigger exits by tag; point and barrier exits share the same counter.
/// </summary>
public class pointtrigger : MonoBehaviour
{
    int exits;
    // Start is called before the first frame update
    void Start()
    {
        exits = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerExit(Collider other)
    {
       if(other.tag=="point")
       {
            exits=exits+1;
            // The checks at 8 and 3 run against the shared counter, so barrier exits also push it
            // toward the point threshold.
            if(exits>=8)
            {
            }

        }
       if(other.tag=="table")
       {
        }
        if (other.tag == "tower")
        {
        }
        if(other.tag == "barrier")
        {
            exits =exits+ 1;
            if(exits>=3)
            {
            }
        }
    }
}
