using UnityEngine;

public class FootSound : MonoBehaviour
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
        // Only Shift with W counts as running, so Shift with other keys keeps 0.05. Keep this in
        // step with FootSoundCollider.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.W))
        {
            source.volume = 0.1f;
        }
        else
        {
            source.volume = 0.05f;
        }
    }
}
