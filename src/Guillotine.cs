using UnityEngine;

/// <summary>
/// Plays a sound and the Fall animation when the player walks into its trigger.
/// </summary>
public class Guillotine : MonoBehaviour
{
    AudioSource source;
    public AudioClip se;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Matches by object name, so the player object must be named exactly "Player".
        if(other.name == "Player")
        {
            source.PlayOneShot(se);
            anim.SetTrigger("Fall");
        }
    }
}
