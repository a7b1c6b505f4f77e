/*
 * Counts Ground-tagged trigger entries. The first is ignored; every later one widens the sphere
 * collider's radius to 10 for a few frames and then shrinks it to 0.3.
 */
using UnityEngine;

public class FallObject : MonoBehaviour
{
    SphereCollider cld;

    bool fall;

    float cnt;
    int fallcount;
    // Start is called before the first frame update
    void Start()
    {
        cld = GetComponent<SphereCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (fall)
        {
            cnt++;
            // With cnt > 10, the wide radius lasts for 11 Update calls after a landing before
            // being reset.
            if (cnt > 10)
            {
                cld.radius = 0.3f;
                fall = false;
                cnt = 0;
            }
            
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Ground")
        {
            if (fallcount == 0)
            {
                fallcount = 1;
            }
            else
            {
                cld.radius = 10;
                fall = true;
            }
        }
    }
    
}
