/*
 * Drives standalone gameplay behaviours by hand. Each test builds GameObjects with small factory
 * helpers and sets their fields. It then advances simulated time with Engine.Frame and Engine.Step
 * and checks transforms, tweens, particles, animator states and log lines. Input is fed by setting
 * Input fields or pressing keys, mouse buttons and touches before a frame. The tests write and
 * read static state such as Owner.settingdic, SlotGenerator.Owner, person.instant and
 * CarMotor.instance directly.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using JackSParrot.Utils;
using Stars;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.ZendaVoSDK;
using Xunit;
using SA = SessionAssistant;
using BF = System.Reflection.BindingFlags;

public class LooseScriptsTests : World
{
    /// <summary>
    /// Creates a fresh GameObject with the given name and adds one T, so every call yields a
    /// separate object.
    /// </summary>
    static T Go<T>(string name = "") where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Gives a slot four existing side neighbours, each holding a 10 s tween. A tween found null
    /// 0.3 s later has therefore been cleared rather than finished.
    /// </summary>
    static Slot SlotWithNeighbours()
    {
        var s = Go<Slot>();
        foreach (Side side in new[] { Side.Top, Side.Bottom, Side.Left, Side.Right })
            (s.nearSlot[(int)side] = Go<Slot>()).slideC.tween = s.transform.DOMoveX(9f, 10f);
        return s;
    }

    static SlotForChip Cell() { var c = Go<SlotForChip>(); c.slot = SlotWithNeighbours(); return c; }

    [Fact]
    public void ChipBoardKeepsTheBetterHintAndPlaysItsSwitchesInOrder()
    {
        SlotGenerator.Owner = new Owner();
        Owner.settingdic["Check.rep.delay"] = 100f;
        // Matches the 0.5 s gap the test later sees between the blob showing sw1 and showing sw2.
        Owner.settingdic["Check.switch.delay"] = 0.5f;
        var sa = SlotGenerator.Owner.sessionAssistant;
        SlotForChip a1 = Cell(), b1 = Cell(), a2 = Cell(), b2 = Cell();
        SA.Switch sw1 = new() { A = a1, B = b1 }, sw2 = new() { A = a2, B = b2 };
        var wall = Go<SpriteRenderer>().gameObject.AddComponent<Wall>();
        // Solution two has two switches, a 0.2 s delay and a wall to remove; solution one has a
        // single switch on cell c.
        var two = new SA.Solution { delay = 0.2f, switches = { sw1, sw2 } };
        two.minusWall.Add(wall);
        var c = Cell();
        var one = new SA.Solution { switches = { new SA.Switch { A = c, B = c } }, goodMoveCount = 3 };
        sa.AllSolutions.AddRange(new[] { two, one });
        var chip = Go<Chip>();
        // A chip on a2, one of two's cells, must leave two as the allowed hint.
        a2.SetChip(chip);
        Assert.Same(two, sa.allowedSolution);
        c.SetChip(Go<Chip>()); // fewer switches, but three good moves
        Assert.Same(two, sa.allowedSolution);
        // At two good moves a fresh chip on c flips the choice to one. So the choice is recomputed
        // on SetChip, and goodMoveCount decides between these two solutions.
        one.goodMoveCount = 2;
        c.SetChip(Go<Chip>());
        Assert.Same(one, sa.allowedSolution);
        // The null check uses Unity's overloaded equality, which is true once the chip has been
        // destroyed.
        a2.CrushChip();
        Engine.Step(0.3f);
        Assert.True(chip == null);

        var blob = Go<Blob>();
        blob.rightSlot = Go<Slot>();
        blob.rightSlot.transform.localPosition = new Vector3(2f, 0f, 0f);
        blob.rightSlot.slideC.spaceX = 18f;
        var neighbourSlide = a1[Side.Left].slideC;
        // Adding the generator and running one frame starts the hint: the neighbour's long tween
        // is cleared and exactly one brick particle plays at the origin.
        Go<SlotGenerator>();
        Engine.Frame();
        Assert.Null(neighbourSlide.tween);
        Assert.Equal(("BrickdestroyParticle", Vector3.zero), PSManager.Played.Single());
        // Timeline from here: at 0.3 s the blob shows sw1, past the 0.2 s solution delay; 0.5 s
        // later it shows sw2; 0.5 s more and blob.t reaches 1; 1.5 s more scales the wall to 2 in
        // y; 2 s more destroys the wall.
        Engine.Step(0.3f);
        Assert.Same(sw1, blob.current);
        Engine.Step(0.5f);
        Assert.Same(sw2, blob.current);
        Engine.Step(0.5f);
        Assert.Equal(1f, blob.t);
        Engine.Step(1.5f);
        Assert.Equal(2f, wall.transform.localScale.y, 3);
        Engine.Step(2f);
        Assert.True(wall == null);
        Assert.Single(PSManager.Played); // the next check waits 100 x 0.2 s
    }

    [Fact]
    public void BlobFollowsTheMouseWithItsOffsetPushesTheBackgroundAndSnapsBack()
    {
        Go<Camera>().transform.position = new Vector3(0f, 0f, -10f);
        var bg = Go<SpriteScroller>("MoveBg");
        var blob = Go<CircleCollider2D>("blob");
        blob.gameObject.AddComponent<AudioSource>();
        var follow = blob.gameObject.AddComponent<BlobFollowMouse2>();
        follow.blobTrailParticleSystem = new GameObject("trail");
        Engine.Frame();
        void Drag()
        {
            Input.PressMouse(0, new Vector3(600f, 960f)); // a little right of the blob
            Engine.Frame();
            // In y the pointer goes from 960 to 1200, the same 240 px as in x, so both coordinates
            // end at 1.25.
            Input.mousePosition = new Vector3(840f, 1200f);
            Engine.Frame();
            Assert.Equal(new Vector3(1.25f, 1.25f, 0f), blob.transform.position); // 192 px a unit: 300 px less the 60 px offset, 240 px
        }
        Drag();
        Assert.True(follow.blobTrailParticleSystem.activeSelf);
        Assert.True(bg.MoveForce.y < 0f && bg.MoveForce.x > 0f);
        Input.ReleaseMouse(0, Input.mousePosition);
        // Within 0.2 s of release the blob is back at the origin, the force is cleared and the
        // trail is off.
        Engine.Step(0.2f);
        Assert.Equal(Vector3.zero, blob.transform.position);
        Assert.Equal(Vector2.zero, bg.MoveForce);
        Assert.False(follow.blobTrailParticleSystem.activeSelf);
        Drag(); // after the snap back the blob takes a new drag
        Input.ReleaseMouse(0, Input.mousePosition);
        Engine.Step(0.2f);

        // The body starts at x −2 and moves at 5 units/s toward a box at x −1. In 0.2 s it covers
        // one unit, so contact falls within the step, and zero gravity keeps it on the x axis.
        var body = Go<CircleCollider2D>("wobbler").gameObject.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.velocity = new Vector2(5f, 0f);
        body.gameObject.AddComponent<Animator>();
        body.gameObject.AddComponent<BlobCollision>().wobbleRotationRange = 20f;
        body.transform.position = new Vector3(-2f, 0f, 0f);
        Go<BoxCollider2D>("wall").transform.position = new Vector3(-1f, 0f, 0f);
        Engine.Step(0.2f);
        Assert.Equal("Collide", body.GetComponent<Animator>().LastPlayed);
        // DeltaAngle maps the 0–360 Euler angle into −180..180, so a tilt either way is compared
        // against the ±20° wobbleRotationRange.
        Assert.InRange(Mathf.DeltaAngle(0f, body.transform.localEulerAngles.z), -20f, 20f);
        // The rotator is added after the earlier steps, so only the next 0.5 s counts: 90°/s × 0.5
        // s = 45°.
        var spin = Go<BlobRotator>();
        spin.rotationSpeed = 90f;
        Engine.Step(0.5f);
        Assert.Equal(45f, spin.transform.eulerAngles.z, 0);
    }

    /// <summary>
    /// Places the car's collaborating components and returns the swipe detector. The motor starts
    /// grounded, and the arrow-key test shows that turns stop once it is not.
    /// </summary>
    static SwipeDetector Car()
    {
        var d = Engine.Place<SwipeDetector>();
        Engine.Place<person>().CarDist = 50f;
        Engine.Place<CarMotor>().isgrounded = true;
        Engine.Place<SoundManager_Ex>();
        Engine.Place<GameManager_Ex>();
        Engine.Place<drag_gun>();
        // Copies made with Instantiate keep this name plus a (Clone) suffix, so the gun test can
        // count bullets by the prefix.
        Engine.Place<ShootBullet>().bullet = new GameObject("bullet");
        UT.SelectedCar = 0;
        return d;
    }

    /// <summary>
    /// Feeds one touch per frame for Began, Moved and Ended, with the last at the moved point. A
    /// final frame with no touches keeps anything from lingering into the next swipe.
    /// </summary>
    static void Swipe(float x0, float y0, float x1, float y1)
    {
        foreach (var (p, x, y) in new[] { (TouchPhase.Began, x0, y0), (TouchPhase.Moved, x1, y1), (TouchPhase.Ended, x1, y1) })
        {
            Input.touches = new[] { new Touch { phase = p, position = new Vector2(x, y) } };
            Engine.Frame();
        }
        Input.touches = new Touch[0];
        Engine.Frame();
    }

    [Fact]
    public void SwipesAndArrowsTurnTheCarByFortyFiveDegreesOnce()
    {
        var d = Car();
        Swipe(500f, 500f, 430f, 420f); // down-left, off the exact diagonal
        // The delta is (−70, −80). 315 is a −45° turn wrapped into 0..360, and the int field and
        // the transform's y angle must agree.
        Assert.Equal((315, 315f), (d.currentRotation, d.transform.eulerAngles.y));
        Assert.Equal(TouchConfig.Direction.LEFT, GameplayController.dir);
        Assert.Equal(731.34f, person.instant.Body_moved);
        Assert.True(person.instant.particle.isPlaying);
        Assert.False(Engine.Place<CountDownCtrl>().gameObject.activeSelf);
        // Half a second later the rotation is unchanged, so one swipe turns the car only once.
        Engine.Step(0.5f);
        Assert.Equal(315, d.currentRotation);
        // Delta (60, −70) turns back by 45: 315 + 45 wraps to 0.
        Swipe(500f, 500f, 560f, 430f); // down-right
        Assert.Equal(0, d.currentRotation);
        Swipe(500f, 500f, 440f, 580f); // up-left: no turn
        Assert.Equal(0, d.currentRotation);
        Input.PressKey(KeyCode.RightArrow);
        Engine.Frame();
        Assert.Equal(45, d.currentRotation);
        Assert.Equal("RIGHT", person.instant.state);
        Assert.Same(SoundManager_Ex.inst.Drifting, SoundManager_Ex.inst.m_Pilot.clip);
        // With the motor not grounded, the left arrow still sets the state to LEFT but leaves the
        // rotation at 45.
        CarMotor.instance.isgrounded = false;
        Input.PressKey(KeyCode.LeftArrow);
        Engine.Frame();
        Assert.Equal(45, d.currentRotation);
        Assert.Equal("LEFT", person.instant.state);
    }

    [Fact]
    public void AGunSwipeAimsAndFiresAndTheBoostEnds()
    {
        var d = Car();
        GameManager_Ex.instance.SelectedGun = UT.GUN.Sniper;
        GameManager_Ex.instance.CanShoot = true;
        // The delta is (10, −20); the expected direction (−300, −600) is that delta with x negated
        // and both parts scaled by 30.
        Swipe(500f, 500f, 510f, 480f);
        Assert.Equal(new Vector2(-300f, -600f), drag_gun.instance.drag_direction.direction);
        // Two bullet objects are the prototype plus one fired copy. The rotation staying 0 shows
        // this swipe aimed the gun instead of turning the car.
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("bullet")));
        Assert.Equal(0, d.currentRotation);
        var car = CarMotor.instance;
        car.vehicleSpeed = 20f;
        var boost = Engine.Place<PowerSpeed>();
        Engine.Frame();
        // The boost lifts speed from 20 to 70, and speed is back at 20 by 8 s.
        boost.StartCoroutine(PowerSpeed.instant.powerup());
        Engine.Step(4f);
        Assert.Equal(70f, car.vehicleSpeed);
        Engine.Step(4f);
        Assert.Equal(20f, car.vehicleSpeed);
    }

    static PathIdentifier Cell(float zAngle)
    {
        var c = Go<PathIdentifier>();
        c.transform.eulerAngles = new Vector3(0f, 0f, zAngle);
        return c;
    }

    [Fact]
    public void PathLaysAStraightStartThenPlacesCellsByTheLastCellsTurn()
    {
        var go = new GameObject("path");
        // Kept inactive while the prefab lists are filled, because a component's start-up messages
        // run on activation and must already see them.
        go.SetActive(false);
        var gen = go.AddComponent<PathGenerater>();
        gen.I_PathPrefabs = new() { Cell(0f).gameObject };
        gen.LR_PathPrefabs = new() { Cell(0f).gameObject };
        gen.LL_PathPrefabs = new() { Cell(0f).gameObject };
        go.SetActive(true);
        Assert.Equal(10, gen.listOfSpawnCells.Count);
        Assert.Equal(new Vector3(0f, 0f, -45f), gen.currentPlayerCell.transform.position);
        Assert.Equal(Enums.Direction.Performing_dir, gen.currentPlayerCell.CellDirection);
        // Each row is a cell kind, the previous cell's z angle, and where the new cell's middle
        // must land relative to the previous cell at (10, 0, 10). For example, kind 1 after a cell
        // turned 90° lands 5 units along +x.
        foreach (var (kind, angle, offset) in new[] {
            (1, 90f, new Vector3(5f, 0f, 0f)), (1, 180f, new Vector3(0f, 0f, 5f)), (1, 270f, new Vector3(-5f, 0f, 0f)),
            (2, 270f, new Vector3(5f, 0f, 0f)), (3, 180f, new Vector3(0f, 0f, 5f)), (3, 90f, new Vector3(5f, 0f, 0f)) })
        {
            // Every entry gets the row's kind, so the index BuildCell reads does not matter.
            gen.TheirCell = Enumerable.Repeat(kind, 18).ToArray();
            var prev = Cell(angle);
            prev.transform.position = new Vector3(10f, 0f, 10f);
            gen.BuildCell(prev);
            Assert.Equal(prev.transform.position + offset, gen.currentPlayerCell.MiddlePos);
        }
    }

    /// <summary>
    /// Writes a non-public instance field by name; a wrong name makes GetField return null and
    /// SetValue throw.
    /// </summary>
    static void Set(object o, string field, object v) => o.GetType().GetField(field, BF.Instance | BF.NonPublic).SetValue(o, v);

    [Fact]
    public void AppHandlerAppliesTheChosenSkinAccessoryAnimationFrameAndEffect()
    {
        var go = new GameObject("app");
        go.SetActive(false);
        var app = go.AddComponent<AppHandler>();
        var point = new GameObject("point");
        var skin = new Texture2D(1, 1);
        var frame = new Sprite();
        Set(app, "skin", new List<Texture> { null, skin });
        Set(app, "pospoint", point);
        Set(app, "accessories", new List<GameObject> { new(), new() });
        Set(app, "activeobject", new List<GameObject>());
        Set(app, "animname", new List<string> { "Idle", "Dance" });
        app.mainchracter = new GameObject("hero");
        app.mainchracter.AddComponent<MeshRenderer>();
        app.mainchracter.AddComponent<Animator>();
        app.camcanvas = Go<Image>("frame").gameObject;
        app.camframe = new List<Sprite> { null, frame };
        app.partical = new List<GameObject> { new(), new() };
        go.SetActive(true);
        Assert.Same(app, AppHandler.instant);
        Assert.Equal(2, point.transform.childCount);
        // The index 0 entries are null or blank, so each check below shows index 1 was applied and
        // not index 0.
        app.Actionskinchange(1);
        app.Actionaccessorieschange(1);
        app.Actionanimationname(1);
        app.Actionframechange(1);
        app.Actioneffect(1);
        Assert.Same(skin, app.mainchracter.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Equal(new[] { false, true }, Enumerable.Range(0, 2).Select(i => point.transform.GetChild(i).gameObject.activeSelf));
        Assert.Equal("Dance", app.mainchracter.GetComponent<Animator>().LastPlayed);
        Assert.Same(frame, app.camcanvas.GetComponent<Image>().sprite);
        Assert.Equal(new[] { false, true }, app.partical.Select(p => p.activeSelf));
    }

    [Fact]
    public void SmallBehavioursRunOnTheirMessages()
    {
        var rot = Engine.Place<RotateClockwise>();
        var meter = Engine.Place<TestOnly>();
        meter.zeroSpeedThreshold = 2f;
        meter.zeroSpeedTime = 1f;
        Engine.Place<AddChangeMesh>();
        Engine.Place<skyboxrotation>();
        Engine.Step(0.5f);
        // Clockwise is negative z: 25° in 0.5 s wraps to 335.
        Assert.Equal(360f - 25f, rot.transform.eulerAngles.z, 0);
        // The scale pulses as 1 + 0.1·sin(2t) at the current time.
        Assert.Equal(1f + Mathf.Sin(Time.time * 2f) * 0.1f, rot.transform.localScale.x, 3);
        Assert.Equal(2f / Engine.FrameTime, meter.revolSpeed, 1);
        Assert.Equal(Time.time, meter.lastRevolTime, 3);
        Assert.Equal(Time.time * 1.2f, RenderSettings.skybox.GetFloat("_Rotation"), 3); // the skybox shader's property
        Assert.Contains((LogType.Log, "aaaaaaa"), Debug.Lines);
        Assert.Equal(SceneManager.GetActiveScene().name, GetCurrentSceneName.Getscene().name);
    }
}
