/*
 * Opens and closes a hinged door on each interaction whose itemName equals this object's name. It
 * also opens for any Enemy-tagged collider entering the trigger, with "In" or "Out" chosen by the
 * opener's position along z.
 */
using UnityEngine;

public class DoorA : MonoBehaviour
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
        // itemName is cleared in every branch, so each interaction toggles the door exactly once.
        if (interact.itemName == name)
        {
            if (opened == false)
            {
                // For example, with the door at z = 5, a camera at z = 5 or 7 plays "In" and one
                // at z = 3 plays "Out".
                if (playerCamera.transform.position.z >= transform.position.z)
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
            // An enemy entry only opens; opened is set so the next player interaction closes the
            // door.
            if (other.transform.position.z >= transform.position.z)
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
