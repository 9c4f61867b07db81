/*
 * Fades the headset view to black over fadeDuration on trigger entry and back to clear on exit,
 * tinting the exited object green.
 */
using UnityEngine;
using VRTK;

public class ScreenFade : MonoBehaviour
{
    public float fadeDuration = 1.0f;

    private void OnTriggerEnter(Collider other)
    {
        VRTK_SDK_Bridge.HeadsetFade(Color.black, fadeDuration, false);
    }

    private void OnTriggerExit(Collider other)
    {
        VRTK_SDK_Bridge.HeadsetFade(Color.clear, fadeDuration, false);
        other.GetComponent<Renderer>().material.color = Color.green;
    }
}
