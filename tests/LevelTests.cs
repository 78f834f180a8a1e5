/*
 * Three xUnit facts build a fresh level, drive it frame by frame with Level.Play and SendMessage
 * trigger calls, and assert on the placer's wired objects. They check that only a "Player"-tagged
 * collider shows the place button or the failed dialog, that placing copies the handle pose and
 * points the camera, and that flying starts between 1.9 and 2.1 seconds.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PlacesThePlayerAtTheCar()
    {
        var placer = Level.Build();
        var player = placer.gameObject;
        // One frame first, so each active behaviour has had Start before the trigger arrives.
        Level.Play(1f / 60);
        var car = Level.Car(Vector3.UnitY, new Vector3(0f, 1f, 5f));
        car.gameObject.tag = "Untagged";
        player.SendMessage("OnTriggerEnter", car);
        Assert.False(placer.Place_Button.activeSelf);
        car.gameObject.tag = "Player";
        player.SendMessage("OnTriggerEnter", car);
        Assert.True(placer.Place_Button.activeSelf);

        placer.Place_Button_Pressed();
        var handle = placer.Car_Handle_Point.transform;
        var camera = placer.Joystick_Camera.transform;
        Assert.Equal((handle.position, handle.rotation), (player.transform.position, player.transform.rotation));
        // Camera point (0,1,0) and focus (0,1,5) give a direction (0,0,5), which normalizes to
        // UnitZ.
        Assert.Equal((Vector3.UnitY, Vector3.UnitZ), (camera.position, camera.forward));
        Assert.False(placer.Joystick_Controls.activeSelf || placer.Place_Button.activeSelf);
        // Eight frames in, the fade is expected still running; the ninth frame is expected to end
        // it and restore white.
        Level.Play(8f / 60);
        Assert.True(placer.Fade_Image.enabled && placer.Fade_Image.color.a < 0.3f);
        Level.Play(1f / 60);
        Assert.Equal((false, Color.white), (placer.Fade_Image.enabled, placer.Fade_Image.color));

        player.SendMessage("OnTriggerEnter", car);
        player.SendMessage("OnTriggerExit", car);
        Assert.False(placer.Place_Button.activeSelf);
    }

    [Fact]
    public void FliesTwoSecondsAfterStart()
    {
        var placer = Level.Build();
        var gravity = placer.GetComponent<CustomGravity>();
        Level.Play(1.9f);
        Assert.True(placer.parachute_Button.activeSelf);
        Assert.False(placer.In_Button_Of_Car.activeSelf || placer.Fade_Image.enabled || gravity.enabled);

        // 114 frames plus 12 brings the clock to 126 frames, about 2.1 s.
        Level.Play(0.2f);
        Assert.True(gravity.enabled && placer.Flying_Camera.activeSelf && placer.particle_OBJ_4.GetComponent<TrailRenderer>().enabled);
        Assert.False(placer.GetComponent<ThirdPersonUserControl>().enabled || placer.Flying_Car_Joystick.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, placer.GetComponent<Rigidbody>().constraints);
        // Throws KeyNotFoundException rather than failing as false if "idle" was never set.
        Assert.True(gravity.anim.bools["idle"]);
    }

    [Fact]
    public void FailZoneFailsThePlayerOnly()
    {
        Level.Build();
        var dialog = GameDialogs.instance.Failed_Dialog;
        var zone = Level.Object().AddComponent<failcol>().gameObject;
        var car = Level.Car(Vector3.Zero, Vector3.One);
        car.gameObject.tag = "Untagged";
        zone.SendMessage("OnTriggerEnter", car);
        Assert.False(dialog.activeSelf);
        car.gameObject.tag = "Player";
        zone.SendMessage("OnTriggerEnter", car);
        Assert.True(dialog.activeSelf);
    }
}
