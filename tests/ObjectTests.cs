/*
 * Builds each component on bare GameObjects in the first scene and wires its fields by hand, then
 * runs frames and checks what it changes. Collider objects come from Place, and timing checks
 * bracket each delay from both sides.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Traffic, screen effects, ads and frozen bodies, placed in the first scene.</summary>
public class ObjectTests : GameTest
{
    [Fact]
    public void TrafficSpawnsOnceIsDestroyedAndBrakesForWhatIsAhead()
    {
        var spawner = Place(new Vector3(0, 0, 10)).AddComponent<TrafficSpawner>();
        var traffic = new GameObject("Traffic");
        traffic.SetActive(false);
        spawner.objectsToEnable = new[] { traffic };
        spawner.color = new[] { new Color(1, 0, 0), new Color(0, 0, 1) };
        spawner.carBody = new GameObject("Car body").AddComponent<MeshRenderer>();
        // The player is placed inside the spawner's collider, so the first frame spawns the
        // traffic and paints it one of the two colors.
        Transform player = Place(new Vector3(0, 0, 10), "Player", false).transform;
        Engine.Frame();
        Assert.True(traffic.activeSelf);
        Assert.Contains(spawner.carBody.material.color, spawner.color);
        traffic.SetActive(false);
        // Leaving and entering again does not enable the traffic a second time, so it spawns only
        // once.
        player.position = new Vector3(50, 0, 0);
        Engine.Frame();
        player.position = new Vector3(0, 0, 10);
        Engine.Frame();
        Assert.False(traffic.activeSelf);

        var destroyer = Place(new Vector3(30, 0, 0)).AddComponent<TrafficDestroyer>();
        destroyer.tag = "Traffic";
        destroyer.objectToDestroy = new GameObject("Old car");
        // A solid object tagged Traffic entering the destroyer destroys its target; == null uses
        // Unity's check, which counts destroyed objects as null.
        Place(new Vector3(30, 0, 0), "Traffic", false);
        Engine.Frame();
        Assert.True(destroyer.objectToDestroy == null);

        var car = new GameObject("Car");
        car.transform.position = new Vector3(60, 0, 0);
        var controller = car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<CarController>().raycastPoint = car.transform;
        Engine.Frame();
        // With nothing ahead, the car drives at half gas with no brake.
        Assert.Equal(new[] { 0.5f, 0 }, new[] { controller.gasInput, controller.brakeInput });
        // An object 2.9 units ahead along z makes the car cut the gas and brake fully.
        Place(new Vector3(60, 0, 2.9f));
        Engine.Frame();
        Assert.Equal(new[] { 0f, 1 }, new[] { controller.gasInput, controller.brakeInput });
    }

    [Fact]
    public void BlackoutFadesAndHidesFadesTurnFillsFollowAndTextTypes()
    {
        var blackout = new GameObject("Blackout");
        Image shade = blackout.AddComponent<Image>();
        blackout.AddComponent<Blackout>();
        // The blackout starts fully transparent and turns itself off between 2.1 and 2.3 seconds.
        Assert.Equal(0, shade.canvasRenderer.GetAlpha());
        Engine.Run(2.1f);
        Assert.True(blackout.activeSelf);
        Engine.Run(0.2f);
        Assert.False(blackout.activeSelf);

        var fader = new GameObject("Fader").AddComponent<FadeInFadeOut>();
        fader.whiteScreen = new GameObject("White screen").AddComponent<Image>();
        Engine.Frame();
        // The white screen is clear after the first frame; FadeIn and FadeOut set the alpha at
        // once, with no frames run in between.
        Assert.Equal(0, fader.whiteScreen.canvasRenderer.GetAlpha());
        fader.FadeIn();
        Assert.Equal(1, fader.whiteScreen.canvasRenderer.GetAlpha());
        fader.FadeOut();
        Assert.Equal(0, fader.whiteScreen.canvasRenderer.GetAlpha());

        var bar = new GameObject("Bar").AddComponent<Image>();
        bar.gameObject.AddComponent<FillImageFromSlider>().slider = new GameObject("Slider").AddComponent<Slider>();
        bar.GetComponent<FillImageFromSlider>().slider.value = 0.4f;
        Engine.Frame();
        // The fill follows the slider's value within one frame.
        Assert.Equal(0.4f, bar.fillAmount);

        var text = new GameObject("Typed").AddComponent<Text>();
        text.gameObject.AddComponent<TextTyper>().text = "Go!";
        Engine.Frame();
        // One character appears on the first frame, then one more each tenth of a second.
        Assert.Equal("G", text.text);
        Engine.Run(0.1f);
        Assert.Equal("Go", text.text);
        Engine.Run(0.1f);
        Assert.Equal("Go!", text.text);
    }

    [Fact]
    public void AdsShowThroughTheAdManagerAndTheLevel()
    {
        Assert.Contains("Ad shown: video", Printed(AdManager.instance.show));
        Assert.Contains("Banner shown: banner", Printed(AdManager.instance.showBanner));
        // The level's rewarded ad prints the same video ad text.
        Assert.Contains("Ad shown: video", Printed(PlayLevel(0).ShowRewardedAd));
    }

    [Fact]
    public void FreezingLocksEveryAxisAndReleasingDetaches()
    {
        var body = new GameObject("Body");
        body.transform.SetParent(new GameObject("Holder").transform);
        var rigidbody = body.AddComponent<Rigidbody>();
        var controller = body.AddComponent<TriggerController>();
        Engine.Frame();
        // Freezing locks every axis; releasing clears the constraints and also detaches the body
        // from its parent.
        controller.FreezeRigidbody(true);
        Assert.Equal(RigidbodyConstraints.FreezeAll, rigidbody.constraints);
        controller.FreezeRigidbody(false);
        Assert.Equal(RigidbodyConstraints.None, rigidbody.constraints);
        Assert.Null(body.transform.parent);
    }
}
