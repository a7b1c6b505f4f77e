using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same fade as Fade but from white.
/// </summary>
public class FadeA : MonoBehaviour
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
        alpha -= 0.01f;
        image.color = new Color(1,1,1,alpha);
        if(alpha <= 0)
        {
            Destroy(this.gameObject);
        }
        
    }

}
