using UnityEngine;

/// <summary>
/// Counts entrance keys through itemName; clearing it stops one click from adding every frame.
/// </summary>
public class KeyItemFlag : MonoBehaviour
{
    public GameObject playerCamera;
    Interact interact;
    // Start is called before the first frame update
    void Start()
    {
        interact = playerCamera.GetComponent<Interact>();
    }

    // Update is called once per frame
    void Update()
    {
        // Matches only EntranceKeyA and EntranceKeyB, not the EntranceDoorKey names Interact
        // handles.
        if(interact.itemName == "EntranceKeyA" || interact.itemName == "EntranceKeyB")
        {
            GManager.instance.entranceDoor ++;
            interact.itemName = null;
        }
    }
}
