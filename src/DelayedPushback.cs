/*
 * Pushes the VR play area back toward where the headset last stood outside any trigger, but only
 * after the head has stayed inside a trigger for pushbackDelay seconds. While nothing is touched,
 * Update records the headset position each frame. Trigger entry starts the countdown, and once it
 * runs out the play area moves steadily toward that recorded position. On exit, the touched object
 * is tinted green if any pushback happened.
 */
using UnityEngine;

public class DelayedPushback : MonoBehaviour
{
    public float pushbackDelay = 1.0f;
    public float pushbackSpeed = 1.0f;

    private Transform headset;
    private bool isColliding = false;
    private Vector3 lastGoodHeadsetPosition;
    private Transform playArea;

    private float pushbackDelayTimer = 0.0f;
    private bool shouldColorize = false;

    void Update()
    {
        if (!isColliding)
        {
            lastGoodHeadsetPosition = headset.position;
        }
        else
        {
            if (pushbackDelayTimer > 0.0f)
            {
                pushbackDelayTimer -= Time.deltaTime;
            }
            else
            {
                Vector3 collisionVector = lastGoodHeadsetPosition - headset.position;
                // Normalizing makes the step independent of how deep the head went: with
                // pushbackSpeed 1 and a 0.02 s frame, the play area moves 0.02 units per frame
                // toward the last good position.
                Vector3 pushbackVector = collisionVector.normalized * Time.deltaTime * pushbackSpeed;
                playArea.position += pushbackVector;
                shouldColorize = true;
            }
        }
    }

    private void OnEnable()
    {
        headset = VRTK.VRTK_DeviceFinder.HeadsetTransform();
        playArea = VRTK.VRTK_DeviceFinder.PlayAreaTransform();
        lastGoodHeadsetPosition = headset.position;
    }

    private void OnTriggerEnter(Collider other)
    {
        isColliding = true;
        pushbackDelayTimer = pushbackDelay;
        shouldColorize = false;
    }

    private void OnTriggerExit(Collider other)
    {
        isColliding = false;
        pushbackDelayTimer = 0.0f;
        if (shouldColorize)
        {
            other.GetComponent<Renderer>().material.color = Color.green;
        }
    }
}
