using UnityEngine;

public class Electricity : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame. The object is removed once generator reaches 2.
        if (GManager.instance.generator == 2)
        {
            Destroy(gameObject);
        }
            
    }
}
