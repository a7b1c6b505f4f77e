/*
 * Opens or closes a grille, alternating "Open" and "Close", on each interaction whose itemName
 * equals this object's name. itemName is cleared so each request acts once, and with no trigger
 * handler, only the player's interaction moves it.
 */
using UnityEngine;

public class IronGrillDoor : MonoBehaviour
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
}
