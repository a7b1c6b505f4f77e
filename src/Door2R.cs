/*
 * Toggles a hinged door each time the Interact component on playerCamera reports this object's
 * name. It also opens when an Enemy-tagged collider enters its trigger, picking "In" or "Out" from
 * the opener's side along x.
 */
using UnityEngine;

public class Door2R : MonoBehaviour
{
    public GameObject playerCamera;
    Interact interact;
    Animator anim;

    bool opened;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        interact = playerCamera.GetComponent<Interact>();
    }

    // Update is called once per frame
    void Update()
    {
        // Resetting itemName to null after acting consumes the request, so one interaction toggles
        // once instead of every frame.
        if (interact.itemName == name)
        {
            if (opened == false)
            {
                // A camera x at or above the door's x plays "In"; a smaller x plays "Out".
                if (playerCamera.transform.position.x >= transform.position.x)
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
        if (other.tag == "Enemy")
        {
            // Enemies only open the door; setting opened makes the player's next interaction play
            // "Close".
            if (other.transform.position.x >= transform.position.x)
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
