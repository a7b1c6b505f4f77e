/*
 * On entering its scene, zeroes all eight progress counters on GManager.instance, leaving timer
 * untouched. It then loads the Title scene on a left mouse click, and needs GManager.instance to
 * exist already.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    void Start()
    {
        GManager.instance.entranceDoor = 0;
        GManager.instance.toB1F_Door = 0;
        GManager.instance.backDoor = 0;
        GManager.instance.generator = 0;
        GManager.instance.storage2F = 0;
        GManager.instance.lockedRoom = 0;
        GManager.instance.pc = 0;
        GManager.instance.gate = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("Title");
        }
    }
}
