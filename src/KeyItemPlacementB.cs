using UnityEngine;

/// <summary>
/// Like KeyItemPlacement but only copies the position, without reparenting.
/// </summary>
public class KeyItemPlacementB : MonoBehaviour
{
    public GameObject[] pos;
    int num;
    // Start is called before the first frame update
    void Start()
    {
        
        // Integer range, max excluded; pos must not be empty.
        num = Random.Range(0,pos.Length);
        
        this.transform.position = pos[num].transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }


}
