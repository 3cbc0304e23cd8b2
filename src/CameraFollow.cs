using UnityEngine;

/// <summary>
/// The follow target, offset and threshold are set in the inspector. On each axis the camera moves to
/// the target plus the offset once that is more than Threshold away, keeping its own z.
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
        Vector3 pos = transform.position;
        Vector2 follow = new Vector2(followobj.transform.position.x, followobj.transform.position.y) + followoffset;
        if (Mathf.Abs(follow.x - pos.x) > Threshold.x)
        {
            pos.x = follow.x;
        }
        if (Mathf.Abs(follow.y - pos.y) > Threshold.y)
        {
            pos.y = follow.y;
        }
        transform.position = pos;
    }
}
