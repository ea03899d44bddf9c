using UnityEngine;

/// <summary>
/// Plays its animation and moves forward 0.06 units every frame from the start, with no condition,
/// so the speed depends on frame rate.
/// </summary>
public class uternyKiLarki : MonoBehaviour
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
        anim.Play();
        this.gameObject.transform.Translate(Vector3.forward * 0.06f);
    }
}
