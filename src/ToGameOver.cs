/*
 * Loads the GameOver scene when a collider whose GameObject has one specific name enters this
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToGameOver : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.name == "Yandere-Chan")
        {
            SceneManager.LoadScene("GameOver");
        }
    }
}
