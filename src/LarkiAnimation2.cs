/*
 * Once PlayerCode.pssngr2 is set, plays the Animation and moves forward 0.06 local units every
 * frame.
 */
using UnityEngine;

public class LarkiAnimation2 : MonoBehaviour
{
    Animation anim;


    void Start()
    {
        anim = GetComponent<Animation>();
    }

    void Update()
    {
        if (PlayerCode.pssngr2)
        {

            anim.Play();
            gameObject.transform.Translate(Vector3.forward * 0.06f);
        }
    }

}
