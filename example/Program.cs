// The host's part, as a user's scene in the editor would play it: runs the editor menu item, builds a
// small scene through the engine stand-in in stubs/, and runs its frames and contacts for ten seconds.
// Arguments are held axes and buttons, Name=value (e.g. Horizontal=1).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TeldaRio;
using UnityEditor;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

foreach (var argument in args)
{
    var pair = argument.Split('=');
    Input.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
}

typeof(MainClass).Assembly.GetTypes()
    .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
    .First(m => m.GetCustomAttribute<MenuItem>()?.path == "TeldaRio/Welcome")
    .Invoke(null, null);

var player = new GameObject("Player");
player.AddComponent<oc_Basic_PlayerMovement_wasd>();
var collision = player.AddComponent<oc_Col_Collision>();

var score = new GameObject("Score");
var data = score.AddComponent<oc_Data_Controller>();
data.enabled = false;
data.edit_integer = 1;
data.max_integer = 3;
data._UI_Text_integer = score.AddComponent<Text>();
data._UI_intText_decimal = score.AddComponent<Text>();
var gameOver = score.AddComponent<oc_GameOver>();
gameOver.Gameover_text = score.AddComponent<Text>();
data.component = gameOver;

// Spawned copies of a prefab are named with "(Clone)", as in the engine.
collision.collision_object = "Coin(Clone)";
collision.destroy = true;
collision.component = data;

var coin = new GameObject("Coin");
Engine.objects.Remove(coin);
coin.AddComponent<oc_TF_Rotation_angle_per_sec>().yAxis = 90;
var spawner = new GameObject("Spawner").AddComponent<oc_Spawn_frequently_randomPosition>();
spawner.gameObject_to_Spawn = coin;
spawner.position_to_Spawn = new float[] { 20, 30, 40, 50 }.Select(Point).ToArray();
spawner.first_spawning_time = 1;
spawner.spawn_everySec = 1;

var enemy = new GameObject("Enemy");
var follow = enemy.AddComponent<oc_NavMesh_Agent_TargetPosition>();
follow.agent = enemy.AddComponent<NavMeshAgent>();
follow.targetPosition = player.transform;

for (int frame = 1; frame <= 600; frame++)
{
    Engine.Frame(1 / 60f);
    // The physics' part: a coin within one unit of the Player touches it.
    foreach (var touched in Engine.objects.Where(o => o.name == "Coin(Clone)" && Near(o.transform.position, player.transform.position)).ToList())
    {
        player.SendMessage("OnCollisionEnter", new Collision { gameObject = touched });
    }
    if (frame % 60 == 0)
    {
        Console.WriteLine($"{frame / 60,2} s  player {player.transform.position}  score {data._UI_Text_integer.text}  enemy to {follow.agent.destination}  {gameOver.Gameover_text.text}");
    }
}

static Transform Point(float x)
{
    var point = new GameObject("Point");
    point.transform.position = new Vector3(x, 0, 0);
    return point.transform;
}

static bool Near(Vector3 a, Vector3 b)
{
    return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z) <= 1;
}
