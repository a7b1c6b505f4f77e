using UnityEngine;

/// <summary>
/// Keeps Door2R on the entrance disabled until both keys and the passcode are counted.
/// </summary>
public class EntranceDoor_Lock : MonoBehaviour
{
    public GameObject entrance;
    Door2R d2r;
    // Start is called before the first frame update
    void Start()
    {
        d2r = entrance.GetComponent<Door2R>();
        d2r.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // 3 items collected; the unlocked value 4 also passes.
        if(GManager.instance.entranceDoor >= 3)
        {
            d2r.enabled = true;
        }
    }
}
