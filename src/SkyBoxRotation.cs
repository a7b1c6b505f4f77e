/*
 * Spins the assigned skybox material each frame by adding rotateSpeed degrees to its _Rotation
 * property, wrapped into 0 to 360.
 */
using UnityEngine;

/*  コンポーネントコード */
public class SkyBoxRotation : MonoBehaviour
{
    /* 変数 */
    [Range(0.01f, 0.1f)]
    public float rotateSpeed;
    public Material sky;
    private float rotationRepeatValue;

    /* フレーム処理 */
    void Update()
    {
        rotationRepeatValue = Mathf.Repeat(sky.GetFloat("_Rotation") + rotateSpeed, 360);
        sky.SetFloat("_Rotation", rotationRepeatValue);
    }
}
