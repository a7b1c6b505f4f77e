/*
 * Once the game starts running, after the first scene loads, forces a windowed 960x540 resolution.
 */
using UnityEngine;

//実行時に画面サイズを固定
public class ScreenSize
{
    [RuntimeInitializeOnLoadMethod]
    static void OnRuntimeMethodLoad()
    {
        Debug.Log("After Scene is loaded and game is running");


        Screen.SetResolution(960, 540, false);
        
    }
}
