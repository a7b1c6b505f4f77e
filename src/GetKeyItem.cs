/*
 * Destroys this object once the camera's Interact component records a click on an object with this
 * name.
 */
using UnityEngine;

public class GetKeyItem : MonoBehaviour
{
    public GameObject playerCamera;
    Interact interact;
    void Start()
    {
        interact = playerCamera.GetComponent<Interact>();
    }

    void Update()
    {
        if(interact.itemName == this.transform.name)
        {
            Destroy(this.gameObject);
        }
    }
}
