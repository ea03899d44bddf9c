/*
 * Runs a one-time timed sequence when the player enters this trigger. On entry the bus goes
 * kinematic, the cameras swap and the bulldozer's Animator starts. 3 s later the blackout shows. 2
 * s after that, the crops and cameras are switched back and physics returns. 1 s later the fade
 * object is hidden. Each step is scheduled by Invoke from the step before it.
 */
using UnityEngine;

public class lvleanimation : MonoBehaviour
{
    public GameObject camon;
    public GameObject camoff;

    public GameObject cropoff;
    public GameObject blackout;
    public GameObject blackoutoff;
    public GameObject crop2;
    public GameObject bulldozer;

    public GameObject arrowon;
    public GameObject arrowoff;

    /// <summary>
    /// Cleared on the first player entry, so later entries can't restart the chain.
    /// </summary>
    bool ones;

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
        if (other.tag == "Player"&& ones)
        {

            camoff.SetActive(false);
            camon.SetActive(true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
            bulldozer.GetComponent<Animator>().enabled = true;
            ones = false;
            // Starts the chain, measured from entry in scaled time: afteranimation1 at 3 s,
            // afteranimation at 5 s, afteranimation3 at 6 s.
            Invoke("afteranimation1", 3f);

        }
    }

    void afteranimation()
    {
        crop2.SetActive(false);
        GameObject.FindGameObjectWithTag("level3goods").transform.GetChild(0).gameObject.SetActive(true);
        cropoff.SetActive(false);
        blackoutoff.SetActive(true);
        blackout.SetActive(false);

        camoff.SetActive(true);
        camon.SetActive(false);
        // Physics is handed back only in this step, so the player can't move during the bulldozer
        // animation or the blackout.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        blackoutoff.SetActive(true);
        blackout.SetActive(false);
        arrowon.SetActive(true);
        arrowoff.SetActive(false);
        bulldozer.SetActive(false);
        Invoke("afteranimation3", 1f);
    }
    void afteranimation1()
    {
        blackout.SetActive(true);
        Invoke("afteranimation", 2f);
    }
    void afteranimation3()
    {
        blackoutoff.SetActive(false);
    }
}
