using UnityEngine;

/// <summary>
/// Turns the traffic car on the first time the player enters; the ones flag blocks repeat
/// triggers.
/// </summary>
public class traffictriger : MonoBehaviour
{
    bool ones;
    public GameObject car;
    // Start is called before the first frame update
    void Start()
    {
        ones = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (ones && other.tag=="Player")
        {
            car.SetActive(true);
            ones = false;
        }
    }
}
