using UnityEngine;

/// <summary>
/// Keeps DoorAR on the locked basement room disabled until its key is picked up.
/// </summary>
public class RoomDoor_Lock : MonoBehaviour
{
    public GameObject lockedroom;
    DoorAR doorAr;

    // Start is called before the first frame update
    void Start()
    {
        doorAr= lockedroom.GetComponent<DoorAR>();
        doorAr.enabled= false;
    }

    // Update is called once per frame
    void Update()
    {
        // Both picked-up 1 and unlocked 2 pass, so it never disables again.
        if(GManager.instance.lockedRoom>= 1)
        {
            doorAr.enabled= true;
        }
    }
}
