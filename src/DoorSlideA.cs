/*
 * Slides a door open or shut, alternating "Open" and "Close", each time the Interact component on
 * playerCamera names this object. The name is cleared to consume the request, and Enemy-tagged
 * colliders entering the trigger always open the door.
 */
using UnityEngine;

public class DoorSlideA : MonoBehaviour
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
        if (interact.itemName == name)
        {
            if (opened == false)
            {
                anim.SetTrigger("Open");
                opened = true;
                interact.itemName = null;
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
            anim.SetTrigger("Open");
            // Marking it opened means the player's next interaction plays "Close".
            opened = true;
        }

    }
}
