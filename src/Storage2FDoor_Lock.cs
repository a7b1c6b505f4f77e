using UnityEngine;

/// <summary>
/// Keeps DoorA on the second-floor storage door disabled until its key is picked up.
/// </summary>
public class Storage2FDoor_Lock : MonoBehaviour
{
    public GameObject storage2Fdoor;
    DoorA doorA;
    // Start is called before the first frame update
    void Start()
    {
        doorA = storage2Fdoor.GetComponent<DoorA>();
        doorA.enabled = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both picked-up 1 and unlocked 2 pass, so the door stays enabled once the key is taken.
        if(GManager.instance.storage2F>= 1)
        {
            doorA.enabled = true; 
        }
    }
}
