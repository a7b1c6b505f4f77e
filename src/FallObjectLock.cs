using UnityEngine;

public class FallObjectLock : MonoBehaviour
{
    FallObject fallobject;
    // Start is called before the first frame update
    void Start()
    {
        fallobject = GetComponent<FallObject>();
        // FallObject must be on the same object. Its Update is off until storage2F reaches 2, and
        // nothing here turns it off again.
        fallobject.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GManager.instance.storage2F == 2)
        {
            fallobject.enabled = true;
        }
            
    }
}
