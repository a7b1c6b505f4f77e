using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecalDestroyer : MonoBehaviour
{
    public float lifeTime = 5;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Start runs as a coroutine and removes the whole object lifeTime seconds after it starts.
        yield return new WaitForSeconds(lifeTime);
        Destroy(gameObject);
    }
}
