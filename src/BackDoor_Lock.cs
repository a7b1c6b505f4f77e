using UnityEngine;

/// <summary>
/// Keeps Door2 on the back door disabled until its key has been picked up.
/// </summary>
public class BackDoor_Lock : MonoBehaviour
{
    public GameObject backdoor;
    Door2 d2;
    // Start is called before the first frame update
    void Start()
    {
        d2 = backdoor.GetComponent<Door2>();
        //スクリプトを停止状態に
        d2.enabled = false; 
    }

    // Update is called once per frame
    void Update()
    {
        // Any value of 1 or more, including the unlocked 2, enables the door.
        if(GManager.instance.backDoor >= 1)
        {
            d2.enabled = true; 
        }
    }
}
