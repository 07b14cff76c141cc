/*
 * Drives the on-screen controls, the off-road car, the example character and camera scripts and
 * the mesh combiner through the engine loop. Results are read from the "Horizontal" and "Vertical"
 * axes of CnInputManager, from transforms and from Rigidbody velocity. Pointer input goes straight
 * to the controls' handler methods as events built by At. Scripts that read input instead get it
 * from virtual axes registered by Axis, which SceneTest unregisters when the test ends. Each
 * Engine.Run step is 0.02 s, the step Seconds divides by, so expected distances and angles are
 * per-step amounts times the step count.
 */
using CnControls;
using Examples.Scenes.TouchpadCamera;
using UnityEngine;
using Xunit;

/// <summary>
/// The controls and the rest: the joysticks, the Dpad, the off-road car, the example
/// controllers and the mesh combiner.
/// </summary>
public class ControlTests : SceneTest
{
    static float Horizontal()
    {
        return CnInputManager.GetAxis("Horizontal");
    }

    static float Vertical()
    {
        return CnInputManager.GetAxis("Vertical");
    }

    [Fact]
    public void Joysticks_SetTheAxesByTheDrag_HeldWithinOne_ToTheAllowedDirections_AndReleaseToZero()
    {
        var stick = new GameObject("Joystick").AddComponent<SimpleJoystick>();
        Engine.Run(1);
        stick.OnPointerDown(At(100, 100));
        stick.OnDrag(At(125, 300));
        // From (100, 100) to (125, 300) is a drag of 25 and 200. The pair (0.5, 1) means 25 pixels
        // make half an axis and the 200 is clamped to 1 on its own, so each axis is held within
        // one separately rather than by the length of the drag.
        Assert.Equal((0.5f, 1f), (Horizontal(), Vertical()));
        stick.OnPointerUp(At(125, 300));
        Assert.Equal((0f, 0f), (Horizontal(), Vertical()));
        // Restricted to the horizontal axis, a drag to (0, 0) with no new press gives -1 and 0.
        // The vertical part is dropped, and the horizontal part, well past the 50 pixels of a full
        // axis, is clamped to -1.
        stick.JoystickMoveAxis = ControlMovementDirection.Horizontal;
        stick.OnDrag(At(0, 0));
        Assert.Equal((-1f, 0f), (Horizontal(), Vertical()));
        stick.OnPointerUp(At(0, 0));

        // The sensitive joystick's curve takes the size of each value and keeps its sign.
        var sensitive = new GameObject("Joystick").AddComponent<SensitiveJoystick>();
        sensitive.SensitivityCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2));
        Engine.Run(1);
        sensitive.OnPointerDown(At(100, 100));
        // A drag of (-25, 25) would give -0.5 and 0.5 raw. The curve maps each size of 0.5 to
        // half, and the signs come back afterwards.
        sensitive.OnDrag(At(75, 125));
        float half = sensitive.SensitivityCurve.Evaluate(0.5f);
        // The end key's tangent of 2 bends the curve, so its value at 0.5 differs from 0.5 and the
        // next assertion can tell curved output from raw.
        Assert.NotEqual(0.5f, half);
        Assert.Equal((-half, half), (Horizontal(), Vertical()));
    }

    [Fact]
    public void Dpad_PressInsideAButtonSetsItsAxis_OnlyThatPointersReleaseClearsIt()
    {
        // Builds the race scene only to get its Dpad; the pointer ids passed to At tell the
        // presses apart.
        Program.BuildRaceScene(0, 0, 5000);
        var dpad = GameObject.Find("Dpad").GetComponent<Dpad>();
        Engine.Run(1);
        dpad.OnPointerDown(At(60, 60, 1));
        Assert.Equal(-1, Horizontal());
        // A release at the same spot by another pointer (id 2) leaves the left press held.
        dpad.OnPointerUp(At(60, 60, 2));
        Assert.Equal(-1, Horizontal());
        // Pointer 1's release clears the axis even far from the button, so a release goes by
        // pointer id, not by position.
        dpad.OnPointerUp(At(400, 400, 1));
        Assert.Equal(0, Horizontal());

        // Between the buttons nothing is pressed.
        dpad.OnPointerDown(At(120, 60, 1));
        Assert.Equal(0, Horizontal());
        dpad.OnPointerDown(At(200, 100, 3));
        Assert.Equal(1, Horizontal());
    }

    [Fact]
    public void OffRoadCar_DrivesOnlyOnDessertGround_NotInTheAir_NorFlipped()
    {
        // The ground's top is at y 0.5, and the car, 1 high at y 1, has its bottom at 0.5. Boxes
        // that only touch count as overlapping, so the car starts on the "dessert" ground.
        Program.Box("Ground", "dessert", Vector3.zero, new Vector3(100, 1, 100));
        var car = Program.Box("Car", "Player", new Vector3(0, 1, 0), new Vector3(2, 1, 4));
        var body = car.AddComponent<Rigidbody>();
        var script = car.AddComponent<carscript>();
        script.wheelsdust = new GameObject("Dust");
        Axis("Horizontal", 1);
        Axis("Vertical", 1);
        Engine.Run(1);
        Assert.False(script.wheelsdust.activeSelf);
        Seconds(1);
        Assert.True(script.wheelsdust.activeSelf);
        // Yaw 50 after 51 steps means the first step did not drive, which the dust being off after
        // it agrees with. The velocity below is then 0.8 × (cos 1° + … + cos 50°) ≈ 0.8 × 43.71.
        Assert.Equal(50, car.transform.eulerAngles.y, 2);
        // Full throttle adds 0.8 a step along the car's facing, which turns 1 degree a step.
        Assert.Equal(34.969f, body.velocity.z, 3);
        Assert.True(car.transform.position.x > 0 && car.transform.position.z > 5);

        // Five units up, the car no longer touches the ground. With velocity zeroed it must stay
        // exactly where it is, since the script does not drive it in the air and the physics step
        // here gives rigidbodies no gravity.
        car.transform.position += new Vector3(0, 5, 0);
        Engine.Run(1);
        body.velocity = Vector3.zero;
        var position = car.transform.position;
        Seconds(0.5f);
        Assert.Equal(position, car.transform.position);
        Assert.Equal(Vector3.zero, body.velocity);

        car.transform.position = new Vector3(position.x, 1, position.z);
        // A roll of 180 puts the car upside down on the ground; it must neither move nor turn from
        // its yaw of 0.
        car.transform.eulerAngles = new Vector3(0, 0, 180);
        Engine.Run(1);
        Seconds(0.5f);
        Assert.Equal(new Vector3(position.x, 1, position.z), car.transform.position);
        Assert.Equal(0, car.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void ExampleControllers_MoveAlongTheStickAsTheCameraSees_FallWithGravity_TurnTheCameraOrigin()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // Pitched 45° down and turned 90° to the right, the camera looks east and downward.
        camera.transform.rotation = Quaternion.Euler(45, 90, 0);
        var origin = new GameObject("Origin").transform;
        camera.gameObject.AddComponent<RotateCamera>().OriginTransform = origin;
        var character = new GameObject("Character").AddComponent<ThidPersonExampleController>().transform;
        Engine.Run(1);
        // One 0.02 s step of falling at 9.81 gives -0.1962, with no ground to stop it.
        Assert.Equal(-9.81f * 0.02f, character.position.y, 4);
        Assert.Equal(0, character.position.x);

        // Up on the stick is the way the camera looks, east.
        Axis("Vertical", 1);
        var start = character.position;
        Engine.Run(1);
        // The whole 0.02 of one step goes along x even though the camera is pitched 45°, so the
        // look direction is taken flat before it moves the character.
        Assert.Equal(0.02f, character.position.x - start.x, 4);
        Assert.Equal(0, character.position.z - start.z, 4);
        Assert.Equal(1, character.forward.x, 4);

        Axis("Horizontal", 1);
        Seconds(1);
        // A full horizontal axis for 50 steps turns the origin 15°, which is 0.3° a step.
        Assert.Equal(15, origin.eulerAngles.y, 2);
    }

    [Fact]
    public void MeshCombiner_MakesOneMeshOfItsOwnAndItsChildrensInWorldSpace()
    {
        var road = new GameObject("Road");
        road.transform.position = new Vector3(1, 0, 0);
        road.AddComponent<MeshCombiner>();
        // The road has a MeshFilter without one being added here, so adding the combiner brings
        // one.
        road.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 1) } };
        var piece = new GameObject("Piece");
        piece.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(1, 0, 0) } };
        piece.transform.parent = road.transform;
        piece.transform.localPosition = new Vector3(0, 2, 0);
        Engine.Run(1);
        // The road's (0, 0, 1) moved by its position (1, 0, 0) is (1, 0, 1). The piece sits at (1,
        // 2, 0), so its (1, 0, 0) becomes (2, 2, 0). The road's own vertices come first.
        Assert.Equal(new[] { new Vector3(1, 0, 1), new Vector3(2, 2, 0) }, road.GetComponent<MeshFilter>().mesh.vertices);
        Assert.False(piece.activeSelf);
        Assert.True(road.activeSelf);
    }
}
