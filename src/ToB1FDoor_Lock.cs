using UnityEngine;

/// <summary>
/// Keeps DoorAR on the basement stairs door disabled until its key is picked up.
/// </summary>
public class ToB1FDoor_Lock : MonoBehaviour
{
    public GameObject toB1FRoom;
    DoorAR doorAr;
    // Start is called before the first frame update
    void Start()
    {
         doorAr= toB1FRoom.GetComponent<DoorAR>();
        doorAr.enabled= false;
    }

    // Update is called once per frame
    void Update()
    {
        // Any value from key pickup onward enables the door.
        if(GManager.instance.toB1F_Door >= 1)
        {
            doorAr.enabled= true;
        }
    }
}
