using UnityEngine;

/// <summary>
/// Silences this object's AudioSource once the power is stopped.
/// </summary>
public class Generator : MonoBehaviour
{

    AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Stop is called every frame after generator reaches 2.
        if(GManager.instance.generator== 2)
        {
            source.Stop();
        }
    }
}
