using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the opening message, holds it 100 frames, then fades it over about 100 more.
/// </summary>
public class StartText : MonoBehaviour
{

    Text text;
    float alpha = 1;
    float count;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();

        text.text  = "家から脱出せよ。\n Escape this house.";
    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames, not seconds.
        count ++;
        if(count >= 100)
        {
        alpha -= 0.01f;
        // Color takes 0-1 channels, so 255 is clamped to full red.
        text.color = new Color(255,0,0,alpha);
        if(alpha <= 0)
        {
            Destroy(this.gameObject);
        }
        }
        
    }
}
