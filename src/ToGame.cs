using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Any left click on the title plays the click sound and loads the game scene.
/// </summary>
public class ToGame : MonoBehaviour
{
    AudioSource source;
    public AudioClip clip;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            StartGame();
        }
    }
    public void StartGame()
    {
        // Stops the title audio so only the click sound plays as the scene changes.
        source.Stop();
        source.PlayOneShot(clip);
        // Loads the scene by name, so it must be in the build settings.
        SceneManager.LoadScene("Yandere");
    }
}
