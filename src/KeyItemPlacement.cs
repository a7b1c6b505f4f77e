using UnityEngine;

/// <summary>
/// Moves this object to one random spawn point at start and parents it there.
/// </summary>
public class KeyItemPlacement : MonoBehaviour
{

    public GameObject[] pos;
    // Start is called before the first frame update
    void Start()
    {

        // Random.Range with ints excludes the max, so num is 0 to pos.Length-1; an empty array
        // throws.
        int num = Random.Range(0,pos.Length);
        this.transform.parent = pos[num].transform;
        this.transform.position = pos[num].transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
