using UnityEngine;

public class larkiAnimationFOr2 : MonoBehaviour
{
    Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while the static flag stays set, so the clip restarts each frame and
        // the object keeps moving 0.06 units per frame along its own forward axis.
        if(PlayerCode.pssngr3)
        {
            anim.Play();
            this.gameObject.transform.Translate(Vector3.forward * 0.06f);
          }
    }
}
