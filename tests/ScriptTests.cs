/*
 * Tests the TeldaRio scripts in tiny scenes. Each test creates objects and sets their fields,
 * drives Engine.Frame by hand, and delivers contacts with SendMessage. It then asserts positions,
 * rotations, UI texts, enabled flags or clone counts. Scripts get Awake, OnEnable and Start only
 * inside a frame, so every field a script reads there is set before the first Engine.Frame. The
 * helpers build the spawn tests' prefab and points and count what they spawned.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TeldaRio;
using UnityEditor;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using TargetObject = TeldaRio.oc_Collider_Event.enum_TargetObject;
using Coordinate = TeldaRio.oc_TF_Rotation_angle_per_sec.enum_Local_World_Coordinate;

// One class, so that the stand-in's static scene, Time and Input are not shared by parallel runs.
public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the static scene, input and clock
    /// every time. timeScale must go back to 1 because the game-over test leaves it at 0, and every
    /// later frame would then last zero seconds.
    /// </summary>
    public ScriptTests()
    {
        Engine.objects.Clear();
        Input.axes.Clear();
        Time.time = Time.deltaTime = 0;
        Time.timeScale = 1;
    }

    // A prefab: an asset, kept out of the scene's list.
    static GameObject Prefab()
    {
        var prefab = new GameObject("Coin");
        // Out of the scene list, the prefab's components are never woken or updated, and Clones()
        // never counts it; Instantiate still copies it as "Coin(Clone)".
        Engine.objects.Remove(prefab);
        return prefab;
    }

    static Transform Point(float x)
    {
        // The point stays in the scene but holds only a Transform, so frames find no behaviour on
        // it.
        var point = new GameObject("Point");
        point.transform.position = new Vector3(x, 0, 0);
        return point.transform;
    }

    static GameObject[] Clones() => Engine.objects.Where(o => o.name == "Coin(Clone)").ToArray();

    [Fact]
    public void MenuItemLogsTheWelcomeLine()
    {
        // Single fails on zero or several matches. MenuItem exists only where UNITY_EDITOR is
        // defined, so this test compiles only in an editor build.
        var item = typeof(MainClass).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Single(m => m.GetCustomAttribute<MenuItem>()?.path == "TeldaRio/Welcome");
        var output = new StringWriter();
        // Debug.Log writes through Console, so the redirected writer captures the line; Trim drops
        // its newline.
        Console.SetOut(output);
        item.Invoke(null, null);
        Assert.Equal("Welcome to TeldaRio, This is a debug log ...", output.ToString().Trim());
    }

    [Fact]
    public void PlayerMovesAtSpeedTimesTheHeldAxes()
    {
        var player = new GameObject("Player").AddComponent<oc_Basic_PlayerMovement_wasd>();
        // With no axis held, a frame leaves the player at the origin.
        Engine.Frame(1);
        Assert.Equal(Vector3.zero, player.transform.position);
        Input.axes["Horizontal"] = 1;
        Engine.Frame(1);
        // One one-second frame with Horizontal 1 gives x = 6, so the step is 6 × axis × deltaTime.
        Assert.Equal(new Vector3(6, 0, 0), player.transform.position);
    }

    [Fact]
    public void CharacterJumpsFromTheGroundAndFallsBack()
    {
        var character = new GameObject("Player").AddComponent<oc_CharacterController_Movement>();
        // The first frame runs Awake and Start and lets the character settle on the ground, so the
        // jump starts grounded.
        Engine.Frame(1 / 60f);
        Input.axes["Horizontal"] = Input.axes["Jump"] = 1;
        // Jump is held for this one frame only; Horizontal stays held through all sixty frames.
        Engine.Frame(1 / 60f);
        Input.axes.Remove("Jump");
        float peak = 0;
        for (int i = 1; i < 60; i++)
        {
            Engine.Frame(1 / 60f);
            peak = Math.Max(peak, character.transform.position.y);
        }
        // jumpSpeed² / (2 · gravity) = 1.6, a little less in steps of 1/60 s.
        Assert.Equal(1.6, peak, 0.1);
        // Sixty frames of 1/60 s at 6 units a second give x = 6.
        Assert.Equal(6, character.transform.position.x, 0.01);
        Assert.Equal(0, character.transform.position.y);
        // This GetComponent finds the CharacterController that came with the movement script.
        Assert.True(character.GetComponent<CharacterController>().isGrounded);
    }

    [Fact]
    public void PositionMovesItsUnitsASecond()
    {
        var mover = new GameObject("Mover").AddComponent<oc_TF_Position_m_per_sec>();
        mover.xAxis = 2;
        mover.zAxis = -1;
        // Two half-second frames add (2, 0, -1) × 0.5 twice; the halves are exact in float, so
        // Vector3 equality holds.
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(2, 0, -1), mover.transform.position);
    }

    // Already turned 90 degrees about y, then 90 about x: about its own x axis or the scene's.
    [Theory]
    [InlineData(Coordinate.local, -0.5)]
    [InlineData(Coordinate.world, 0.5)]
    public void RotationTurnsAboutItsOwnOrTheScenesAxes(Coordinate coordinate, double z)
    {
        var turner = new GameObject("Turner").AddComponent<oc_TF_Rotation_angle_per_sec>();
        // Euler(0, 90, 0) is (0, 0.7071, 0, 0.7071); the two frames turn 45 degrees each, 90 in
        // all about x, which is (0.7071, 0, 0, 0.7071).
        turner.transform.rotation = Quaternion.Euler(0, 90, 0);
        turner.xAxis = 90;
        turner.enum_lw_Coordinate = coordinate;
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        var r = turner.transform.rotation;
        // Local is rotation × turn: z = −0.7071² = −0.5; world is turn × rotation: z = +0.5; x, y
        // and w are 0.5 either way. Rounding to four places absorbs float error.
        Assert.Equal(new[] { 0.5, 0.5, z, 0.5 }, new[] { r.x, r.y, r.z, r.w }.Select(v => Math.Round(v, 4)));
    }

    [Theory]
    [InlineData(TargetObject.name)]
    [InlineData(TargetObject.tag)]
    public void CollisionWithTheSetNameOrTagEnablesItsComponentAndDestroysTheOther(TargetObject mode)
    {
        var box = new GameObject("Box");
        var target = box.AddComponent<oc_Nothing>();
        var collision = box.AddComponent<oc_Col_Collision>();
        collision.enum_Target = mode;
        collision.collision_object = "Coin";
        collision.destroy = true;
        collision.component = target;
        var named = new GameObject("Coin");
        var tagged = new GameObject("Gem") { tag = "Coin" };
        // The mode chooses which object should match: "Coin" by name, or "Gem" by its tag "Coin".
        var (match, other) = mode == TargetObject.name ? (named, tagged) : (tagged, named);
        Engine.Frame(0.1f);
        // After the first frame the target is disabled, so enabling can be observed.
        Assert.False(target.enabled);
        box.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
        Assert.False(target.enabled);
        box.SendMessage("OnCollisionEnter", new Collision { gameObject = match });
        Assert.True(target.enabled);
        // Destroy removes only the matching object from the scene list; the other stays.
        Assert.DoesNotContain(match, Engine.objects);
        Assert.Contains(other, Engine.objects);
    }

    [Fact]
    public void TriggerWithTheSetNameEnablesItsComponentAndKeepsTheOther()
    {
        var zone = new GameObject("Zone");
        var target = zone.AddComponent<oc_Nothing>();
        var trigger = zone.AddComponent<oc_Col_Trigger>();
        trigger.trigger_object = "Coin";
        trigger.component = target;
        var coin = new GameObject("Coin");
        Engine.Frame(0.1f);
        Assert.False(target.enabled);
        // OnTriggerEnter receives a Collider, and matching uses its object's name, so the Rock
        // changes nothing.
        zone.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Assert.False(target.enabled);
        zone.SendMessage("OnTriggerEnter", coin.AddComponent<Collider>());
        Assert.True(target.enabled);
        // No destroy is set here, so the coin stays in the scene.
        Assert.Contains(coin, Engine.objects);
    }

    // The limits are inclusive: max_integer 2, or min_decimal -1, is reached on the second enable.
    [Theory]
    [InlineData(1, 0f, "1", "0", "2", "0")]
    [InlineData(0, -0.5f, "0", "-0.5", "0", "-1")]
    public void DataControllerAddsOncePerEnableAndEnablesItsComponentAtALimit(
        int editInteger, float editDecimal, string integer1, string decimal1, string integer2, string decimal2)
    {
        var score = new GameObject("Score");
        var data = score.AddComponent<oc_Data_Controller>();
        var target = score.AddComponent<oc_Nothing>();
        // Disabled before the first frame, the controller gets Awake there but no OnEnable, so
        // nothing is added yet.
        data.enabled = target.enabled = false;
        data.edit_integer = editInteger;
        data.edit_decimal = editDecimal;
        data.max_integer = 2;
        data.min_decimal = -1;
        data._UI_Text_integer = score.AddComponent<Text>();
        data._UI_intText_decimal = score.AddComponent<Text>();
        data.component = target;
        // This frame marks both behaviours awake; without it, setting enabled would send no
        // OnEnable.
        Engine.Frame(0.1f);

        data.enabled = true;
        // The controller turns itself off again, so the next true is a change and sends a new
        // OnEnable.
        Assert.False(data.enabled);
        Assert.Equal((integer1, decimal1), (data._UI_Text_integer.text, data._UI_intText_decimal.text));
        Assert.False(target.enabled);
        data.enabled = true;
        Assert.Equal((integer2, decimal2), (data._UI_Text_integer.text, data._UI_intText_decimal.text));
        // Row 1 adds 1 to reach 2, the max; row 2 adds −0.5 twice to reach −1, the min; either
        // limit enables the target.
        Assert.True(target.enabled);
    }

    [Fact]
    public void GameOverShowsItsTextAndStopsTimeWhenEnabled()
    {
        var ui = new GameObject("UI");
        var gameOver = ui.AddComponent<oc_GameOver>();
        gameOver.Gameover_text = ui.AddComponent<Text>();
        var mover = new GameObject("Mover").AddComponent<oc_TF_Position_m_per_sec>();
        mover.xAxis = 1;
        Engine.Frame(1);
        Assert.False(gameOver.enabled);
        Assert.Equal("", gameOver.Gameover_text.text);

        gameOver.enabled = true;
        Engine.Frame(1);
        Assert.Equal("Game Over !", gameOver.Gameover_text.text);
        Assert.Equal(0, Time.timeScale);
        // The first frame moves x to 1. The second adds nothing, so time was stopped before that
        // frame's deltaTime was taken.
        Assert.Equal(1, mover.transform.position.x);
    }

    [Fact]
    public void AgentDestinationFollowsTheTarget()
    {
        var target = new GameObject("Target");
        var enemy = new GameObject("Enemy");
        var follow = enemy.AddComponent<oc_NavMesh_Agent_TargetPosition>();
        follow.agent = enemy.AddComponent<NavMeshAgent>();
        follow.targetPosition = target.transform;
        foreach (var position in new[] { new Vector3(1, 0, 2), new Vector3(3, 0, 4) })
        {
            target.transform.position = position;
            Engine.Frame(0.1f);
            // Each frame copies the target's current position into the destination.
            Assert.Equal(position, follow.agent.destination);
        }
    }

    [Fact]
    public void SpawnBasicSpawnsOneCloneEachEnable()
    {
        var spawner = new GameObject("Spawner").AddComponent<oc_Spawn_basicComponent>();
        spawner.gameObject_to_Spawn = Prefab();
        spawner.position_to_Spawn = Point(3);
        Engine.Frame(0.1f);
        // The first frame spawns one clone at the point and leaves the spawner disabled.
        Assert.Equal(new Vector3(3, 0, 0), Clones().Single().transform.position);
        Assert.False(spawner.enabled);
        spawner.enabled = true;
        // Setting enabled on an awake behaviour sends OnEnable at once, so the second clone
        // appears without a frame.
        Assert.Equal(2, Clones().Length);
    }

    [Fact]
    public void SpawnFrequentlySpawnsAfterTheFirstTimeThenEverySecond()
    {
        var spawner = new GameObject("Spawner").AddComponent<oc_Spawn_frequently>();
        spawner.gameObject_to_Spawn = Prefab();
        spawner.position_to_Spawn = Point(3);
        spawner.first_spawning_time = 1;
        spawner.spawn_everySec = 0.5f;
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Empty(Clones());
        // Scheduled at t = 0.5, the first frame's time: 0.5 + 1 = 1.5 spawns the first clone, and
        // 2.0 the second.
        Engine.Frame(0.5f);
        Assert.Single(Clones());
        Engine.Frame(0.5f);
        Assert.All(Clones(), c => Assert.Equal(new Vector3(3, 0, 0), c.transform.position));
        Assert.Equal(2, Clones().Length);
        // Disabled, it spawns nothing; enabled again, it starts one schedule anew.
        spawner.enabled = false;
        // RunDueInvokes runs for disabled behaviours too, so the count holds only because
        // disabling removes the schedule.
        Engine.Frame(1);
        Assert.Equal(2, Clones().Length);
        spawner.enabled = true;
        Engine.Frame(1);
        Engine.Frame(0.5f);
        // Re-enabled at t = 3, the schedule spawns at 4 and 4.5, adding two.
        Assert.Equal(4, Clones().Length);
    }

    [Fact]
    public void SpawnAtRandomPositionUsesEachGivenPoint()
    {
        var spawner = new GameObject("Spawner").AddComponent<oc_Spawn_frequently_randomPosition>();
        spawner.gameObject_to_Spawn = Prefab();
        spawner.position_to_Spawn = new[] { Point(1), Point(2) };
        spawner.spawn_everySec = 1;
        for (int i = 0; i < 20; i++) Engine.Frame(1);
        Assert.Equal(new float[] { 1, 2 }, Clones().Select(c => c.transform.position.x).Distinct().Order());
        // Twenty one-second frames give one clone each.
        Assert.Equal(20, Clones().Length);
        spawner.enabled = false;
        Engine.Frame(1);
        spawner.enabled = true;
        Engine.Frame(1);
        // After re-enabling, the next frame spawns exactly one clone.
        Assert.Equal(21, Clones().Length);
    }
}
