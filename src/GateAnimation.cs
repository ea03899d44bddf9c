using UnityEngine;

public class GateAnimation : MonoBehaviour
{
    bool ones;
    public GameObject gate1, gate2;
    // Use this for initialization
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
        // The "ones" flag makes only the first Player entry enable both animators. Later entries
        // do nothing.
        if (other.tag == "Player" && ones)
        {
            gate1.GetComponent<Animator>().enabled = true;
            gate2.GetComponent<Animator>().enabled = true;
            ones = false;

        }
    }
}
