using UnityEngine;
using UnityEngine.SceneManagement;

public class ToTitle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // GManager survives scene loads, so the flags are cleared by hand before returning to
            // the title. Keep this list in step with GameOver.
            GManager.instance.entranceDoor = 0;
            GManager.instance.toB1F_Door = 0;
            GManager.instance.backDoor = 0;
            GManager.instance.generator = 0;
            GManager.instance.storage2F = 0;
            GManager.instance.lockedRoom = 0;
            GManager.instance.pc = 0;
            GManager.instance.gate = 0;
            SceneManager.LoadScene("Title");
        }
    }
}
