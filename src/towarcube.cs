/*
 * Runs a one-time fade on player entry. The player turns kinematic at once, and the blackout shows
 * at 2 s. At 3 s the first child of the object tagged "tower" is shown and physics returns. At 4 s
 * the fade object is hidden.
 */
using UnityEngine;

public class towarcube : MonoBehaviour
{
    public GameObject blackout;
    public GameObject blackoutoff;
    /// <summary>
    /// Cleared on the first player entry, so the sequence runs once per scene.
    /// </summary>
    bool ones;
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
        if (other.tag == "Player" && ones)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
            ones = false;
            // Invoke delays use scaled time, so with timeScale at 0 the sequence waits and the
            // player stays kinematic.
            Invoke("afteranimation1", 2f);

        }
    }
    void afteranimation()
    {
        GameObject.FindGameObjectWithTag("tower").transform.GetChild(0).gameObject.SetActive(true);
        blackoutoff.SetActive(true);
        blackout.SetActive(false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        blackoutoff.SetActive(true);
        blackout.SetActive(false);
        Invoke("afteranimation3", 1f);
    }
    void afteranimation1()
    {
        blackout.SetActive(true);
        Invoke("afteranimation", 1f);
    }
    void afteranimation3()
    {
        blackoutoff.SetActive(false);
    }
}
