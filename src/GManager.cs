/*
 * Holds game-wide progress counters and a timer string on a single shared instance that is kept
 * across scene loads.
 */
using UnityEngine;

public class GManager : MonoBehaviour
{
    public static GManager instance;
    
    public int entranceDoor;
    public int toB1F_Door;
    public int backDoor;
    public int generator;
    public int storage2F;
    public int lockedRoom;
    public int pc;
    public int gate;

    public string timer = "";
    void Awake()
    {
        // The first GManager to wake becomes instance; any later copy destroys its own GameObject.
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
