using UnityEngine;

public class RotateCamera : MonoBehaviour
{
    private float MouseRotateSpeed = 80f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 localAngles;

        // Scaled by frame time so the turn speed per second stays the same at any frame rate.
        float h = Input.GetAxis("Mouse X") * MouseRotateSpeed * Time.deltaTime;
        float v = Input.GetAxis("Mouse Y") * MouseRotateSpeed * Time.deltaTime;
        transform.Rotate(-v, h, 0);
        // Roll is taken out using the main camera's angles, so repeated pitch and yaw turns never
        // build up a tilt.
        localAngles = Camera.main.transform.eulerAngles;
        transform.eulerAngles = new Vector3(localAngles.x, localAngles.y, 0);
    }
}
