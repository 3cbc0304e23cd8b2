using UnityEngine;

/// <summary>
/// Spawns the flag at the spawn point when the player touches this object, with no guard, so every
/// new player contact spawns another flag.
/// </summary>
public class endflag : MonoBehaviour
{
    [SerializeField] GameObject flag;
    [SerializeField] Transform objectspawn;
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
        // Tag comparison is exact and case-sensitive, so only objects tagged "player" count.
        if (other.gameObject.tag == "player")
        {
            Instantiate(flag, objectspawn.position, objectspawn.rotation);
        }
    }
}
