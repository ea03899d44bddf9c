using UnityEngine;

/// <summary>
/// Turns the traffic car on the first time the player enters; the flag a blocks repeat triggers.
/// </summary>
public class traffictriger : MonoBehaviour
{
    bool a;
    public GameObject car;
    // Start is called before the first frame update
    void Start()
    {
        a = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (a && other.tag=="Player")
        {
            car.SetActive(true);
            a = false;
        }
    }
}
