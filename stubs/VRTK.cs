// Stand-in for the VRTK toolkit, which can't be had here. The host sets up the rig that
// VRTK_DeviceFinder hands out, as VRTK's SDK setup would in a scene; the headset is a device that
// can't be had, so HeadsetFade only keeps what it was last asked for.
using UnityEngine;

namespace VRTK;

public static class VRTK_DeviceFinder
{
    public static Transform headset;
    public static Transform playArea;

    public static Transform HeadsetTransform()
    {
        return headset;
    }

    public static Transform PlayAreaTransform()
    {
        return playArea;
    }
}

public static class VRTK_SDK_Bridge
{
    public static Color fadeColor = Color.clear;
    public static float fadeDuration;

    public static void HeadsetFade(Color color, float duration, bool fadeOverlay)
    {
        fadeColor = color;
        fadeDuration = duration;
    }
}
