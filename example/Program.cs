// The start: plays the engine's part for one small level and prints what the scripts did.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// The player is tagged "player". The private tobig field is set by reflection to a sound source on
// its own object, which the report prints as "sound of tobig".
var p = new GameObject("player", "player");
Inspector.Set(p.AddComponent<player>(), "tobig", new GameObject("tobig").AddComponent<AudioSource>());
var sprite = p.AddComponent<SpriteRenderer>();
var anim = p.AddComponent<Animator>();
var body = p.AddComponent<Rigidbody2D>();
p.AddComponent<AudioSource>();
var floor = new GameObject("floor", "floor");
var brick = new GameObject("brick", "block");
brick.AddComponent<block_destroy>();
// With inScene false the mushroom is a prefab. It gets no Update, and only its Instantiate copies,
// named "mushroom(Clone)", enter the scene.
var mushroom = new GameObject("mushroom", "bigma", inScene: false);
mushroom.AddComponent<mashroom>();
mushroom.AddComponent<AudioSource>();
var q = Block<question>("question", "block", mushroom, 8);
var qm = Block<quesma>("quesma", "block", new GameObject("block", "block", inScene: false), 10);
var egg = Block<easteregg>("hidden block", "easter", new GameObject("coin", "coin", inScene: false), 12);
var end = Block<endflag>("end flag", "flag", new GameObject("flag", "flag", inScene: false), 20);
// Replaces the "question" tag that Block gives every block, so this object alone carries "goal".
end.tag = "goal";
var tube = new GameObject("tube", "normal_tube");
var marker = new GameObject("marker", "Respawn");
var cam = new GameObject("camera").AddComponent<CameraFollow>();
cam.transform.position = new Vector3(0, 1, -10);
cam.followobj = p;
cam.followoffset = new Vector2(0, 1);
cam.Threshold = new Vector2(1, 1);

// An empty array releases every key, since Input.Hold replaces the whole set.
KeyCode[] none = { }, up = { KeyCode.UpArrow }, right = { KeyCode.RightArrow };
// Returns null until a block has spawned the mushroom, and again once it is destroyed, so the
// report checks for null.
GameObject M() => Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == "mushroom(Clone)");
var steps = new (string what, KeyCode[] keys, Action contact)[]
{
    ("walk right", right, null),
    ("run right", new[] { KeyCode.RightArrow, KeyCode.LeftShift }, null),
    ("jump", up, null),
    ("hold UpArrow in the air", up, null),
    ("land on the floor", none, () => Touch(p, floor, 1)),
    ("jump into the brick", up, () => Touch(brick, p, 1)),
    ("jump into the question block", up, () => Touch(q, p, 1)),
    ("jump into the quesma block", up, () => Touch(qm, p, 1)),
    ("jump into the hidden block", up, () => Touch(egg, p, 1)),
    ("land and crouch", new[] { KeyCode.DownArrow }, () => Touch(p, floor, 1)),
    ("walk left", new[] { KeyCode.LeftArrow }, null),
    ("mushroom reaches the tube", none, () => Touch(M(), tube, 0)),
    ("mushroom reaches the Respawn marker", none, () => Touch(M(), marker, 0)),
    ("mushroom reaches the player", none, () => Touch(M(), p, 0)),
    ("touch the end flag", right, () => Touch(end, p, 0)),
    ("touch the end flag again", right, () => Touch(end, p, 0)),
};
for (int i = 0; i < steps.Length; i++)
{
    Console.WriteLine($"{i + 1}. {steps[i].what}");
    Time.deltaTime = 0.5f;
    Input.Hold(steps[i].keys);
    // Taken before Update, so objects spawned by Update or by the contact both show up as new.
    var before = Object.FindObjectsOfType<GameObject>();
    // Collected before the frame, so a sound started by an object removed in the same step is
    // still printed.
    var sounds = Object.FindObjectsOfType<AudioSource>();
    // Because this is a snapshot, objects spawned in this frame get their first Update in the next
    // step.
    foreach (var g in before) g.SendMessage("Update");
    steps[i].contact?.Invoke();
    var after = Object.FindObjectsOfType<GameObject>();
    foreach (var s in sounds.Where(s => s.isPlaying))
    {
        Console.WriteLine($"   sound of {s.gameObject.name}");
        // Plays the engine's part of ending the sound, so each Play is printed once.
        s.isPlaying = false;
    }
    foreach (var g in after.Except(before)) Console.WriteLine($"   spawned {g.name} at {g.transform.position}");
    foreach (var g in before.Except(after)) Console.WriteLine($"   removed {g.name}");
    // GetBool is false for names never set, so only bools set true are listed.
    var bools = new[] { "walkbool", "jumpbool", "downbool", "changebool" }.Where(anim.GetBool);
    // totalForce is never reset, so the printed force is the sum of every push so far.
    Console.WriteLine($"   player {p.transform.position} {(sprite.flipX ? "left" : "right")} [{string.Join(" ", bools)}] upward force {body.totalForce.y}");
    var m = M();
    if (m != null) Console.WriteLine($"   mushroom {m.transform.position}");
    Console.WriteLine($"   camera {cam.transform.position}");
}

// A contact: a gets the normal (0, normalY), b the opposite.
static void Touch(GameObject a, GameObject b, float normalY)
{
    // In Touch(brick, p, 1) the brick sees (0, 1) and the player sees (0, -1).
    a.SendMessage("OnCollisionEnter2D", new Collision2D(b, new Vector2(0, normalY)));
    b.SendMessage("OnCollisionEnter2D", new Collision2D(a, new Vector2(0, -normalY)));
}

static GameObject Block<T>(string name, string field, GameObject item, float x) where T : Component, new()
{
    var script = new GameObject(name, "question").AddComponent<T>();
    // The spawn point is an in-scene object at (x, 3, 0). The tests expect the released item to
    // appear at its position and rotation.
    var spawn = new GameObject("spawn").transform;
    spawn.position = new Vector3(x, 3, 0);
    // field names the private field that holds the prefab, such as block, easter or flag.
    Inspector.Set(script, field, item);
    Inspector.Set(script, "objectspawn", spawn);
    return script.gameObject;
}
