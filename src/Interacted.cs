using UnityEngine;

/// <summary>
/// Toggles an Animator door each time Interact reports a click on this object's name.
/// </summary>
public class Interacted : MonoBehaviour
{
    public GameObject playerCamera;
    Interact interact;

    //扉を開ける
    Animator anim;
    //開いている時に他の扉を開かないようにする時に使う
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
        // Clearing itemName after one toggle makes a single click open or close once, not every
        // frame.
        if(interact.itemName == this.name)
        {
            if(!opened)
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
