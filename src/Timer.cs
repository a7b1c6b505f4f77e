using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes elapsed play time as minutes and seconds into GManager each frame.
/// </summary>
public class Timer : MonoBehaviour
{
    float totalTime;
    int seconds,minutes;
    string time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        totalTime += Time.deltaTime;
        // Truncated to whole seconds, e.g. 125.7 becomes 125, giving 2分5秒.
        seconds = (int)totalTime;
        minutes = seconds / 60;
        time = minutes.ToString()  + "分"+  (seconds - (minutes*60) ).ToString()  +"秒";
        GManager.instance.timer = time;
    }
}
