/*
 * Opens the door with "In" or "Out" depending on which side of it the player stands along z. The
 * trigger is then turned off, so repeat entries are ignored until 50 frames of Update have passed.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    Animator anim;
    public GameObject player;
    Collider cld;

    bool refresh;
    float count;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        cld = GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update()
    {
        ColliderRefresh();
    }
    void ColliderRefresh()
    {
        if (refresh)
        {
            count++;
            if (count >= 50)
            {
                cld.enabled = true;
                count = 0; 
                refresh = false;
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // A player z at or beyond the door's z (ties included) plays "In", and a smaller z
            // plays "Out". The player field must be assigned in the inspector.
            if (transform.position.z <= player.transform.position.z )
            {
                anim.SetTrigger("In");
                cld.enabled = false;
                refresh = true;
            }
            else
            {
                anim.SetTrigger("Out");
                cld.enabled=false;
                refresh = true;
            }
        }
    }
}
