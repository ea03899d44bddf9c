/*
 * Runs a one-time fade when the player enters this trigger. The player's rigidbody goes kinematic
 * at once, and 2 s later the blackout shows. 1 s after that, the object tagged "table" shows its
 * first child, mapdir2 replaces mapdir1 and physics returns. 1 s later the fade object is hidden.
 */
using UnityEngine;

public class tablescript : MonoBehaviour
{
    public GameObject cropoff;
    public GameObject blackout;
    public GameObject blackoutoff;
    public GameObject mapdir1;
    public GameObject mapdir2;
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
            Invoke("afteranimation1", 2f);

        }
    }
    void afteranimation()
    {
        // Needs an object tagged "table" with at least one child. FindGameObjectWithTag returns
        // null when no such object exists.
        GameObject.FindGameObjectWithTag("table").transform.GetChild(0).gameObject.SetActive(true);
        cropoff.SetActive(false);
        blackoutoff.SetActive(true);
        blackout.SetActive(false);

        mapdir1.SetActive(false);
        mapdir2.SetActive(true);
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
