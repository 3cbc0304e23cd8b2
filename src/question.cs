using UnityEngine;

/// <summary>
/// Same behaviour as quesma: a hit from below spawns the assigned object at the spawn point, and
/// the block is then destroyed so it fires only once.
/// </summary>
public class question : MonoBehaviour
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
        // A y above 0.5 limits the trigger to contacts within about 60 degrees of straight up.
        if (other.gameObject.tag == "player" && other.contacts[0].normal.y > 0.5f)
        {
            Instantiate(block, objectspawn.position, objectspawn.rotation);
            Destroy(this.gameObject);
        }
    }
}
