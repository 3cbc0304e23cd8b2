/*
 * Tests the game scripts by driving them the way the engine does. Each test starts from an emptied
 * scene, builds its objects, runs frames through Frame and delivers one-sided contacts through
 * Hit. It then asserts on position, facing, animator bools, summed force, sounds and which objects
 * remain. The scene is a static list shared by every test, so each test relies on the constructor
 * clearing it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts in src/ driven as the engine drives them: frames with held keys, and contacts.
public class JobTests
{
    /// <summary>
    /// Set by Player to the latest player's growth sound, so a test can check that it played.
    /// </summary>
    AudioSource tobig;

    public JobTests()
    {
        // FindObjectsOfType returns an array, so removing objects while looping over it does not
        // disturb the loop. Prefabs are never in the scene and need no clearing.
        foreach (var g in Object.FindObjectsOfType<GameObject>()) Object.Destroy(g);
    }

    static void Frame(params KeyCode[] keys)
    {
        Time.deltaTime = 0.5f;
        Input.Hold(keys);
        // Objects spawned during this Update are not in the array and wait for the next frame.
        foreach (var g in Object.FindObjectsOfType<GameObject>()) g.SendMessage("Update");
    }

    /// <summary>
    /// Only target gets the message, unlike the example's Touch. normalY 1 is used both for a block
    /// hit from below and for the player landing.
    /// </summary>
    static void Hit(GameObject target, GameObject other, float normalY = 1) =>
        target.SendMessage("OnCollisionEnter2D", new Collision2D(other, new Vector2(0, normalY)));

    /// <summary>
    /// Destroy removes the object from the scene list, so false here means destroyed.
    /// </summary>
    static bool InScene(GameObject g) => Object.FindObjectsOfType<GameObject>().Contains(g);

    static GameObject[] Named(string name) => Object.FindObjectsOfType<GameObject>().Where(g => g.name == name).ToArray();

    GameObject Player()
    {
        var p = new GameObject("player", "player");
        tobig = new GameObject("tobig").AddComponent<AudioSource>();
        Inspector.Set(p.AddComponent<player>(), "tobig", tobig);
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Animator>();
        p.AddComponent<Rigidbody2D>();
        p.AddComponent<AudioSource>();
        return p;
    }

    static bool Bool(GameObject g, string name) => g.GetComponent<Animator>().GetBool(name);

    static float Force(GameObject g) => g.GetComponent<Rigidbody2D>().totalForce.y;

    [Fact]
    public void WalkMovesFacesAndAnimates()
    {
        var p = Player();
        Frame(KeyCode.RightArrow);
        // One frame of 0.5 s moves 2, so walking is expected at 4 units per second.
        Assert.Equal(2, p.transform.position.x);
        Assert.False(p.GetComponent<SpriteRenderer>().flipX);
        Assert.True(Bool(p, "walkbool"));
        Frame(KeyCode.LeftArrow);
        Assert.Equal(0, p.transform.position.x);
        Assert.True(p.GetComponent<SpriteRenderer>().flipX);
        Frame();
        Assert.False(Bool(p, "walkbool"));
    }

    [Fact]
    public void RunWithShiftMovesTwiceAsFar()
    {
        var p = Player();
        Frame(KeyCode.RightArrow, KeyCode.LeftShift);
        // Shift doubles the speed: 0 + 8 * 0.5 = 4.
        Assert.Equal(4, p.transform.position.x);
        Frame(KeyCode.LeftArrow, KeyCode.LeftShift);
        Assert.Equal(0, p.transform.position.x);
    }

    [Fact]
    public void JumpPushesOnceUntilLanding()
    {
        var p = Player();
        Frame(KeyCode.RightArrow, KeyCode.UpArrow);
        Assert.Equal(1000, Force(p));
        Assert.True(Bool(p, "jumpbool"));
        // While a jump is on, walkbool is expected false even with RightArrow held.
        Assert.False(Bool(p, "walkbool"));
        Assert.True(p.GetComponent<AudioSource>().isPlaying);
        // A block contact with normal (0, -1), as the player gets when bumping a block from below,
        // is expected not to end the jump. So the second UpArrow adds no further 1000.
        Hit(p, new GameObject("brick", "block"), -1);
        Frame(KeyCode.UpArrow);
        Assert.Equal(1000, Force(p));
    }

    [Theory]
    [InlineData("floor", true)]
    [InlineData("block", true)]
    [InlineData("question", true)]
    [InlineData("normal_tube", true)]
    [InlineData("Untagged", false)]
    public void OnlyTaggedSurfacesEndTheJump(string tag, bool lands)
    {
        var p = Player();
        Frame(KeyCode.UpArrow);
        Hit(p, new GameObject("surface", tag));
        Assert.Equal(!lands, Bool(p, "jumpbool"));
        Frame(KeyCode.UpArrow);
        // Force accumulates, so 2000 means a landing re-armed the jump and it pushed twice.
        Assert.Equal(lands ? 2000 : 1000, Force(p));
    }

    [Fact]
    public void DownArrowCrouches()
    {
        var p = Player();
        Frame(KeyCode.DownArrow);
        Assert.True(Bool(p, "downbool"));
        Frame();
        Assert.False(Bool(p, "downbool"));
    }

    [Fact]
    public void MushroomMovesTurnsAtTaggedObjectsAndGrowsThePlayer()
    {
        var p = Player();
        var m = new GameObject("mushroom", "bigma");
        m.AddComponent<mashroom>();
        m.AddComponent<AudioSource>();
        Frame();
        Assert.Equal(1, m.transform.position.x);
        Hit(m, new GameObject("tube", "normal_tube"));
        // The tube turns the mushroom and the floor does not, so the next frame takes x from 1
        // back to 0.
        Hit(m, new GameObject("floor", "floor"));
        Frame();
        Assert.Equal(0, m.transform.position.x);
        Hit(m, new GameObject("marker", "Respawn"));
        Frame();
        Assert.Equal(1, m.transform.position.x);
        Hit(m, p);
        Hit(p, m);
        Assert.True(m.GetComponent<AudioSource>().isPlaying);
        Assert.False(InScene(m));
        Assert.True(Bool(p, "changebool"));
        Assert.True(tobig.isPlaying);
    }

    [Fact]
    public void BrickBreaksOnlyFromBelow()
    {
        var brick = new GameObject("brick", "block");
        brick.AddComponent<block_destroy>();
        // A side contact with normal 0 leaves the brick in place. Each call to Player makes a new
        // player.
        Hit(brick, Player(), 0);
        Assert.True(InScene(brick));
        Hit(brick, Player());
        Assert.False(InScene(brick));
    }

    // A block with the script, its object and a spawn point.
    static GameObject Block(System.Type script, string field)
    {
        var block = new GameObject("block", "question");
        // AddComponent is generic, so reflection builds it for the runtime type the theory passes
        // in.
        var c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(block, null);
        var spawn = new GameObject("spawn").transform;
        spawn.position = new Vector3(3, 4, 0);
        // A non-default rotation lets the test see that the clone takes the spawn point's rotation
        // as well as its position.
        spawn.rotation = new Quaternion { z = 1 };
        // The item is a prefab outside the scene, so Named finds only its clones.
        Inspector.Set(c, field, new GameObject("item", "item", inScene: false));
        Inspector.Set(c, "objectspawn", spawn);
        return block;
    }

    [Theory]
    [InlineData(typeof(question), "block")]
    [InlineData(typeof(quesma), "block")]
    [InlineData(typeof(easteregg), "easter")]
    public void BlocksReleaseTheirObjectOnceFromBelow(System.Type script, string field)
    {
        var block = Block(script, field);
        Hit(block, Player(), 0);
        Assert.True(InScene(block));
        Assert.Empty(Named("item(Clone)"));
        Hit(block, Player());
        Assert.False(InScene(block));
        var item = Named("item(Clone)").Single();
        Assert.Equal(new Vector3(3, 4, 0), item.transform.position);
        Assert.Equal(new Quaternion { z = 1 }, item.transform.rotation);
    }

    [Fact]
    public void EndFlagSpawnsAFlagOnEveryPlayerContactOnly()
    {
        var trigger = Block(typeof(endflag), "flag");
        // A contact from an object not tagged player is expected to spawn nothing.
        Hit(trigger, new GameObject("mushroom", "bigma"));
        Assert.Empty(Named("item(Clone)"));
        Hit(trigger, Player());
        Hit(trigger, Player());
        Assert.Equal(2, Named("item(Clone)").Length);
        Assert.All(Named("item(Clone)"), f => Assert.Equal(new Vector3(3, 4, 0), f.transform.position));
    }

    [Fact]
    public void CameraFollowsOncePastThreshold()
    {
        var p = Player();
        var cam = new GameObject("camera").AddComponent<CameraFollow>();
        cam.transform.position = new Vector3(0, 1, -10);
        cam.followobj = p;
        cam.followoffset = new Vector2(0, 1);
        cam.Threshold = new Vector2(3, 3);
        Frame(KeyCode.RightArrow);
        // After one frame the player is at x 2, within the threshold of 3, so the camera stays.
        Assert.Equal(new Vector3(0, 1, -10), cam.transform.position);
        Frame(KeyCode.RightArrow);
        // At x 4 the player is past the threshold, and the camera is expected to catch up to x 4
        // while y and z stay as they were.
        Assert.Equal(new Vector3(4, 1, -10), cam.transform.position);
    }
}
