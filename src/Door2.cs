/*
 * Toggles a hinged door when the Interact component on playerCamera reports this object's name. It
 * also opens automatically when an Enemy-tagged collider enters its trigger, choosing the
 * animation from which side along x the opener stands.
 */
using UnityEngine;

public class Door2 : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject playerCamera;
    Interact interact;
    Animator anim;

    bool opened;
    void Start()
    {
        anim = GetComponent<Animator>();
        interact = playerCamera.GetComponent<Interact>();
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing itemName after each toggle consumes the request, so one interaction acts once
        // rather than every frame.
        if (interact.itemName == name)
        {
            if (opened == false)
            {
                // A camera x less than or equal to the door's x plays "In"; anything larger plays
                // "Out".
                if (playerCamera.transform.position.x <= transform.position.x)
                {
                    anim.SetTrigger("In");
                    opened = true;
                    interact.itemName = null;
                }
                else
                {
                    anim.SetTrigger("Out");
                    opened = true;
                    interact.itemName = null;
                }
            }
            else
            {
                anim.SetTrigger("Close");
                opened = false;
                interact.itemName = null;
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy")
        {
            // Enemies only ever open the door; setting opened means the player's next interaction
            // closes it.
            if (other.transform.position.x <= transform.position.x)
            {
                anim.SetTrigger("In");
                opened = true;
            }
            else
            {
                anim.SetTrigger("Out");
                opened = true;
            }
        }
    }
}
