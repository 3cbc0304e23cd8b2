using UnityEngine;

/// <summary>
/// The follow target, offset and threshold are set in the inspector. Nothing here moves the camera.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public GameObject followobj;
    public Vector2 followoffset;//座標用

    public Vector2 Threshold;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
