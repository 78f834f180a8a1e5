// The start: builds the level's scene and plays Unity's part.
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// NewScene empties the engine's object list, invoke queue and started set and sets its clock
    /// to zero, so each Build starts from an empty scene.
    /// </summary>
    public static Placer_At_point_Script Build()
    {
        Engine.NewScene();
        var player = new GameObject { tag = "Third_Person_Player" };
        // Rotation starts frozen; FliesTwoSecondsAfterStart expects None once flying begins.
        player.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        player.AddComponent<ThirdPersonUserControl>();
        player.AddComponent<ThirdPersonCharacter>();
        var gravity = player.AddComponent<CustomGravity>();
        // Starts disabled, and the tests expect it switched on about two seconds in.
        gravity.enabled = false;
        gravity.anim = player.AddComponent<Animator>();
        var placer = player.AddComponent<Placer_At_point_Script>();
        placer.Fade_Image = Object().AddComponent<Image>();
        placer.particle_OBJ_1 = Trail();
        placer.particle_OBJ_2 = Trail();
        placer.particle_OBJ_3 = Trail();
        placer.particle_OBJ_4 = Trail();
        placer.Joystick_Controls = Object();
        placer.Joystick_Camera = Object();
        // These three start inactive, so Engine.Frame runs no behaviours on them until they are
        // activated.
        placer.Place_Button = Object(false);
        placer.Flying_Camera = Object(false);
        placer.Flying_Player_Joystick = Object(false);
        placer.Flying_Car_Joystick = Object();
        placer.parachute_Button = Object();
        placer.In_Button_Of_Car = Object();
        var handle = placer.Car_Handle_Point = Object();
        handle.transform.position = new Vector3(12f, 0.5f, 4f);
        // With x and z zero and y equal to w at about 0.7071, this quaternion is a 90-degree turn
        // about the y axis.
        handle.transform.rotation = new Quaternion(0f, 0.7071f, 0f, 0.7071f);
        // Awake runs inside AddComponent and sets GameDialogs.instance before Failed_Dialog is
        // assigned here.
        Object().AddComponent<GameDialogs>().Failed_Dialog = Object(false);
        return placer;
    }

    /// <summary>
    /// Returns the car's Collider so it can be passed as a trigger argument; its gameObject carries
    /// the tag and the six children.
    /// </summary>
    public static Collider Car(Vector3 cameraPoint, Vector3 focus)
    {
        var car = new GameObject { tag = "Player" };
        for (int i = 0; i < 6; i++)
            Object().transform.SetParent(car.transform);
        // Children are indexed in SetParent order, so 4 and 5 are the fifth and sixth objects made
        // above.
        car.transform.GetChild(4).position = cameraPoint;
        car.transform.GetChild(5).position = focus;
        return car.AddComponent<Collider>();
    }

    public static GameObject Object(bool active = true) => new GameObject { activeSelf = active };

    public static void Play(float seconds)
    {
        // Whole 1/60 s frames, rounded: 1.9 s gives 114 frames, 1f/60 gives one, and anything
        // under 1/120 s gives none.
        for (int i = (int)MathF.Round(seconds * 60); i > 0; i--)
            Engine.Frame(1f / 60);
    }

    static GameObject Trail() => Object().AddComponent<TrailRenderer>().gameObject;

    static void Main()
    {
        var placer = Build();
        Play(3);
        Console.WriteLine($"Flying mode on after 3 s: {placer.GetComponent<CustomGravity>().enabled}");

        var car = Car(new Vector3(10f, 3f, -2f), new Vector3(12f, 1f, 4f));
        // Calls OnTriggerEnter, with the car's Collider, on each component of the player object
        // that has such a method.
        placer.gameObject.SendMessage("OnTriggerEnter", car);
        placer.Place_Button_Pressed();
        Play(1);
        Console.WriteLine($"Player at {placer.gameObject.transform.position}, camera at {placer.Joystick_Camera.transform.position}");

        Object().AddComponent<failcol>().gameObject.SendMessage("OnTriggerEnter", car);
        Console.WriteLine($"Failed dialog shown: {GameDialogs.instance.Failed_Dialog.activeSelf}");
    }
}
