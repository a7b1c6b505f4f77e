using UnityEngine;

public class ExitGame : MonoBehaviour
{
    void Quit()
    {
        Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {
        // GetKey fires while the key is held. Application.Quit does nothing inside the editor.
        if (Input.GetKey(KeyCode.Escape))
        {
            Quit();
        }
    }
}
