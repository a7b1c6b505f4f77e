using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fades a black full-screen image from opaque to clear, then removes it.
/// </summary>
public class Fade : MonoBehaviour
{

    Image image;
    float alpha = 1;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Per-frame step: about 100 frames to vanish, so the duration depends on frame rate.
        alpha -= 0.01f;
        image.color = new Color(0,0,0,alpha);
        if(alpha <= 0)
        {
            Destroy(this.gameObject);
        }
        
    }
}
