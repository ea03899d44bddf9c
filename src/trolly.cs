/*
 * While this object overlaps a start trigger, the scene switches from its start setup to the
 * trolley setup. The matching player object and startcam turn on, and the start objects, offcam
 * and ring turn off. The guide arrow also moves from arrow1 to arrow2.
 */
using UnityEngine;

public class trolly : MonoBehaviour
{
    public GameObject player;
    public GameObject startplayer;
    public GameObject Starttraly;
    public GameObject offcam;
    public GameObject startcam;
    public GameObject ring;
    public GameObject player2;
    public GameObject startplayer2;
    public GameObject arrow1;
    public GameObject arrow2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    

    /// <summary>
    /// OnTriggerStay fires on every physics step of the overlap, so these writes repeat, but each
    /// sets a fixed state. The two tags are checked separately and share the camera, ring and arrow
    /// objects.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "trallystart")
        {
            player.SetActive(true);
            startcam.SetActive(true);
            startplayer.SetActive(false);
            Starttraly.SetActive(false);
            offcam.SetActive(false);
            ring.SetActive(false);
            arrow1.SetActive(false);
            arrow2.SetActive(true);
        }
        if (other.gameObject.tag == "tralltysart2")
        {
            player2.SetActive(true);
            startcam.SetActive(true);
            startplayer2.SetActive(false);
            Starttraly.SetActive(false);
            offcam.SetActive(false);
            ring.SetActive(false);

            arrow1.SetActive(false);
            arrow2.SetActive(true);
        }
    }
}
