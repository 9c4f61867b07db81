/*
 * Plays four head components through hand-placed frames and wall triggers, checking the play
 * area's position, the wall's colour and the headset fade. Host<T> builds a new rig for each test,
 * points the static device finder at it and sends OnEnable. Tests then alternate Frame, which sets
 * a quarter-second frame time and runs Update, with Trigger, which sends the enter or exit message
 * with the wall as its argument.
 */
using UnityEngine;
using VRTK;
using Xunit;

// The stand-ins keep the rig, the frame time and the fade in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's part: a rig, a wall with Collider and Renderer, the component on the head object.
public class Host<T> where T : MonoBehaviour, new()
{
    public readonly Transform playArea = new GameObject().transform;
    public readonly GameObject head = new GameObject();
    public readonly Collider wall = new GameObject().AddComponent<Collider>();
    public readonly Material wallMaterial;
    public readonly T component;

    public Host()
    {
        wallMaterial = wall.gameObject.AddComponent<Renderer>().material;
        component = head.AddComponent<T>();
        VRTK_DeviceFinder.headset = head.transform;
        VRTK_DeviceFinder.playArea = playArea;
        // An earlier test can leave the fade black, so resetting it here lets each fade assertion
        // depend only on the current test.
        VRTK_SDK_Bridge.fadeColor = Color.clear;
        head.SendMessage("OnEnable");
    }

    public bool wallIsGreen => wallMaterial.color == Color.green;

    public void Frame(float trackedHeadZ)
    {
        Time.deltaTime = 0.25f;
        // The head is placed relative to the play area. Once a component moves the play area, the
        // same tracked z puts the head back by that amount: play area -0.5 with tracked 1 gives
        // head 0.5.
        head.transform.position = playArea.position + new Vector3(0, 0, trackedHeadZ);
        head.SendMessage("Update");
    }

    public void Trigger(string message)
    {
        head.SendMessage(message, wall);
    }
}

public class ComponentTests
{
    [Theory]
    [InlineData(0.31f, true)]
    [InlineData(0.32f, false)]
    public void InstantPushbackHoldsTheHeadAndColoursAfterASmallLastCorrection(float lastStep, bool green)
    {
        Host<InstantPushback> host = new Host<InstantPushback>();
        host.Frame(0.5f);
        host.Trigger("OnTriggerEnter");
        host.Frame(1);
        host.Frame(1 + lastStep);
        // Entering at tracked 0.5 and stepping to 1 and then 1.31 leaves the play area at -0.81,
        // the whole travel since entry.
        Assert.Equal(-(0.5f + lastStep), host.playArea.position.z, 4);
        host.Trigger("OnTriggerExit");
        Assert.Equal(green, host.wallIsGreen);
    }

    [Fact]
    public void DelayedPushbackPushesAtItsSpeedOnceEachContactsDelayRunsOut()
    {
        Host<DelayedPushback> host = new Host<DelayedPushback>();
        host.component.pushbackDelay = 0.5f;
        host.component.pushbackSpeed = 2;
        host.Trigger("OnTriggerEnter");
        host.Frame(3);
        host.Trigger("OnTriggerExit");
        Assert.False(host.wallIsGreen);
        host.Trigger("OnTriggerEnter");
        host.Frame(3);
        host.Frame(3);
        // Two frames at 0.25 s fill the 0.5 s delay without movement. The single frame of the
        // first contact does not carry over into this one.
        Assert.Equal(0, host.playArea.position.z);
        host.Frame(3);
        // At speed 2, a frame of 0.25 s moves the play area 0.5.
        Assert.Equal(-0.5f, host.playArea.position.z, 4);
        host.Trigger("OnTriggerExit");
        Assert.True(host.wallIsGreen);
    }

    [Fact]
    public void ScreenFadeFadesToBlackInsideAndToClearOutside()
    {
        Host<ScreenFade> host = new Host<ScreenFade>();
        host.component.fadeDuration = 2;
        host.Trigger("OnTriggerEnter");
        Assert.Equal(Color.black, VRTK_SDK_Bridge.fadeColor);
        Assert.Equal(2, VRTK_SDK_Bridge.fadeDuration);
        host.Trigger("OnTriggerExit");
        Assert.Equal(Color.clear, VRTK_SDK_Bridge.fadeColor);
        Assert.True(host.wallIsGreen);
    }

    [Fact]
    public void TeleportFadesLateInTheDelayThenLandsTheOffsetBeyondTheLastGoodPosition()
    {
        Host<Teleport> host = new Host<Teleport>();
        host.component.teleportDelay = 0.5f;
        host.Frame(0.5f);
        host.Trigger("OnTriggerEnter");
        host.Frame(1);
        Assert.Equal(Color.clear, VRTK_SDK_Bridge.fadeColor);
        host.Frame(1);
        Assert.Equal(Color.black, VRTK_SDK_Bridge.fadeColor);
        Assert.Equal(0.1f, VRTK_SDK_Bridge.fadeDuration);
        Assert.Equal(0, host.playArea.position.z);
        Assert.False(host.wallIsGreen);
        host.Frame(1);
        Assert.Equal(-1, host.playArea.position.z, 4);
        Assert.True(host.wallIsGreen);
        host.Frame(1);
        // A further frame at the same tracked z leaves the play area where it was.
        Assert.Equal(-1, host.playArea.position.z, 4);
        host.Trigger("OnTriggerExit");
        Assert.Equal(Color.clear, VRTK_SDK_Bridge.fadeColor);
    }
}
