using UnityEngine;

public class FootSoundCollider : MonoBehaviour
{
    SphereCollider col;
    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<SphereCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        // This uses the same key test as FootSound, so volume and radius change together: 0.5
        // walking, 15 running.
        if (Input.GetKey(KeyCode.LeftShift)&& Input.GetKey(KeyCode.W))
        {
            col.radius = 15f;
        }
        else
        {
            col.radius = 0.5f;
        }

    }
}
