/*
 * Picks background music from two flags that trigger entries toggle. Entering an "Outside"-tagged
 * collider flips outside, and entering an object named "UnderGround" flips underground; each
 * clears selected. The next Update then restarts the AudioSource with the matching clip exactly
 * once.
 */
using UnityEngine;

public class BGM_Change : MonoBehaviour
{
    AudioSource source;

    public AudioClip outside_bgm;
    public AudioClip underground_bgm;

    bool outside;
    bool underground;
    bool selected;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // selected makes the clip change run once per trigger entry instead of restarting playback
        // every frame.
        if (!selected)
        {
            // outside takes priority when both flags are set, and with neither set the clip is
            // cleared.
            if (outside)
            {
                source.clip = outside_bgm;
                source.volume = 1f;
                source.Play();
            }
            else if(underground)
            {
                source.clip = underground_bgm;
                // Underground music plays at half the outside volume.
                source.volume = 0.5f;
                source.Play();
            }
            else
            {
                source.clip = null;
                source.Play();
            }
            selected = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Outside")
        {
            if (!outside)
            {
                outside = true;
            }
            else
            {
                outside = false;
            }
            selected = false;
        }
        else if(other.name == "UnderGround")
        {
            if (!underground)
            {
                underground = true;
            }
            else
            {
                underground = false;
            }
            selected = false;
        }
       
    }
}
