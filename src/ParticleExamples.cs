/*
 * Serializable data for one particle effect: text, prefab, position, rotation and a weapon flag.
 */
using UnityEngine;

[System.Serializable]
public class ParticleExamples {

    public string title;
    [TextAreaAttribute]
    public string description;
    public bool isWeaponEffect;
    public GameObject particleSystemGO;
    public Vector3 particlePosition;
    public Vector3 particleRotation;

}
