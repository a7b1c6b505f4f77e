using UnityEngine;
using UnityEngine.UI;

public class ClearTimeText : MonoBehaviour
{
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // timer is a string held by GManager and shown as it is. GManager.instance must exist
        // before this runs.
        text.text = "Clear Time : "+GManager.instance.timer;
    }
}
