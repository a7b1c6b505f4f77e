using UnityEngine;

/// <summary>
/// Snaps this object to pos each frame once generator is 2.
/// </summary>
public class Lever : MonoBehaviour
{
    public GameObject pos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GManager.instance.generator == 2)
        {
            this.transform.position = pos.transform.position;
        }
    }
}
