/*
 * A ScriptableObject asset holding a title, an icon and sections, each with a heading, body text
 * and a link.
 */
using UnityEngine;

/// <summary>
/// Used for Readme functionality.
/// </summary>
public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    [System.Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}
