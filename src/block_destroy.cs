using UnityEngine;

public class block_destroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/// <summary>
	/// Breaks only on a hit from below. Side and top contacts leave the block in place.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D other)
	{
        //プレイヤーが下から当たったら壊れる
        if (other.gameObject.tag == "player" && other.contacts[0].normal.y > 0.5f)
		{
            Destroy(this.gameObject);
        }
    }
}
