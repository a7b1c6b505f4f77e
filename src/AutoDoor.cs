/*
 * Plays the "Slide" animation when a Player- or Enemy-tagged collider enters this trigger. It then
 * turns the trigger off until Update has run 50 more frames, so one entry fires the animation
 * once.
 */
using UnityEngine;

public class AutoDoor : MonoBehaviour
{
    Animator anim;
    public GameObject player;
    Collider cld;

    bool refresh;
    float count;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        cld = GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update()
    {
        ColliderRefresh();
    }
    void ColliderRefresh()
    {
        if (refresh)
        {
            // count goes up once per frame rather than by elapsed time, so the re-enable delay
            // gets longer at low frame rates.
            count++;
            if (count >= 50)
            {
                cld.enabled = true;
                count = 0; 
                refresh = false;
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player" || other.tag == "Enemy")
        {
            anim.SetTrigger("Slide");
            cld.enabled = false;
            refresh = true;
        }
        
    }
}
