using UnityEngine;

/// <summary>
/// Counts trigger exits by tag; point and barrier share the same counter a.
/// </summary>
public class pointtrigger : MonoBehaviour
{
    int a;
    // Start is called before the first frame update
    void Start()
    {
        a = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerExit(Collider other)
    {
       if(other.tag=="point")
       {
            a=a+1;
            // The checks at 8 and 3 run against the shared counter, so barrier exits also push it
            // toward the point threshold.
            if(a>=8)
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
            a =a+ 1;
            if(a>=3)
            {
            }
        }
    }
}
