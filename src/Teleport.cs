/*
 * After the head has stayed inside a trigger for teleportDelay seconds, jumps the play area so the
 * headset lands teleportOffset beyond its last position outside the trigger. The view fades to
 * black in the last 0.1 s of the countdown and fades back in on exit. OnTriggerEnter stores the
 * collider that Update tints green when the jump happens.
 */
using UnityEngine;
using VRTK;

public class Teleport : MonoBehaviour
{
    public float teleportDelay = 1.0f;
    public float teleportOffset = 0.5f;

    private Transform headset;
    private bool isColliding = false;
    private Vector3 lastGoodHeadsetPosition;
    private Transform playArea;

    private float teleportDelayTimer = 0.0f;
    private Collider enteredCollider;

    private void Update()
    {
        if (!isColliding)
        {
            lastGoodHeadsetPosition = headset.position;
        }
        else
        {
            if (teleportDelayTimer > 0.0f)
            {
                teleportDelayTimer -= Time.deltaTime;

                // Once under 0.1 s remain, the 0.1 s fade is requested again on every frame until
                // the jump.
                if (teleportDelayTimer < 0.1f)
                {
                    VRTK_SDK_Bridge.HeadsetFade(Color.black, 0.1f, false);
                }
            }
            else
            {
                Vector3 collisionVector = lastGoodHeadsetPosition - headset.position;
                Vector3 vectorToOffsetFromLastGoodPosition = collisionVector.normalized * teleportOffset;
                // Adding collisionVector cancels the head's movement into the trigger, and the
                // extra term pushes it further along the same direction: with an offset of 0.5,
                // the head ends 0.5 units past its last good position.
                playArea.position += collisionVector + vectorToOffsetFromLastGoodPosition;
                // The head now stands outside, so the jump must not repeat before the exit event.
                isColliding = false;

                enteredCollider.GetComponent<Renderer>().material.color = Color.green;
            }
        }
    }

    private void OnEnable()
    {
        headset = VRTK_DeviceFinder.HeadsetTransform();
        playArea = VRTK_DeviceFinder.PlayAreaTransform();
        lastGoodHeadsetPosition = headset.position;
    }

    private void OnTriggerEnter(Collider other)
    {
        isColliding = true;
        teleportDelayTimer = teleportDelay;
        enteredCollider = other;
    }

    private void OnTriggerExit(Collider other)
    {
        isColliding = false;
        teleportDelayTimer = 0.0f;
        VRTK_SDK_Bridge.HeadsetFade(Color.clear, 0.1f, false);
    }
}
