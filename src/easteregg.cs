using UnityEngine;

/// <summary>
/// Releases a hidden object when hit from below, then removes itself, so it can trigger only once.
/// </summary>
public class easteregg : MonoBehaviour
{
    [SerializeField] Transform objectspawn;//スポーンポイント
    [SerializeField] GameObject easter;//出現するオブジェクトを指定する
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
		// Only the first contact is checked. A normal y above 0.5 counts as a hit from below.
		if (other.gameObject.tag == "player" && other.contacts[0].normal.y > 0.5f)
		{
            Instantiate(easter, objectspawn.position, objectspawn.rotation);
            Destroy(this.gameObject);
        }
    }
}
