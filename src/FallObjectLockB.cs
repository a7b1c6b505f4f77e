using UnityEngine;

public class FallObjectLockB : MonoBehaviour
{
    FallObject fallobject;
    // Start is called before the first frame update
    void Start()
    {
        fallobject = GetComponent<FallObject>();
        // FallObject must be on the same object. Its Update is off until toB1F_Door reaches 2, and
        // nothing here turns it off again.
        fallobject.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GManager.instance.toB1F_Door == 2)
        {
            fallobject.enabled = true;
        }
            
    }
}
