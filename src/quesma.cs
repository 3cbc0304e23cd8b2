using UnityEngine;

/// <summary>
/// Spawns the assigned object at the spawn point on a hit from below, then removes itself, so it
/// triggers only once.
/// </summary>
public class quesma : MonoBehaviour
{
    [SerializeField] Transform objectspawn;//スポーンポイント
    [SerializeField] GameObject block;//出現するオブジェクトを指定する
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	private void OnCollisionEnter2D(Collision2D other)
	{
		// Only the first contact is checked. A normal y above 0.5 means the player came from
		// below.
		if(other.gameObject.tag == "player" && other.contacts[0].normal.y > 0.5f)
		{
            Instantiate(block, objectspawn.position, objectspawn.rotation);
            Destroy(this.gameObject);
        }
    }
}
