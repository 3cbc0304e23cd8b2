/*
 * Moves its object horizontally at 2 units per second, starting rightward; collisions set the
 * direction, and touching the player plays its sound and destroys it.
 */
using UnityEngine;

public class mashroom : MonoBehaviour
{
    /// <summary>
    /// Defaults to false, so it first moves right.
    /// </summary>
    private bool moveLeft;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (moveLeft)
        {
            transform.Translate(-2.0f * Time.deltaTime, 0.0f, 0.0f);
        }
        else
        {
            transform.Translate(2.0f * Time.deltaTime, 0.0f, 0.0f);
        }
    }

	private void OnCollisionEnter2D(Collision2D other)
	{
        // Tag checks are exact; other tags keep the current direction.
        if (other.gameObject.tag == "normal_tube")
        {
            moveLeft = true;
        }
        else if (other.gameObject.tag == "Respawn")
        {
            moveLeft = false;
        }

        //プレイヤーにぶつかったら消える
        if (other.gameObject.tag == "player")
        {
            GetComponent<AudioSource>().Play();
            Destroy(this.gameObject);
        }
    }
}
