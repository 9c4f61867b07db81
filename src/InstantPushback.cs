/*
 * Keeps the headset out of trigger volumes by shifting the play area, in every frame the head is
 * inside one, by the full offset back to the last headset position recorded outside.
 */
using UnityEngine;

public class InstantPushback : MonoBehaviour
{
    private Transform headset;
    private bool isColliding = false;
    private Vector3 lastGoodHeadsetPosition;
    private Transform playArea;

    private Vector3 collisionVector;

    void Update()
    {
        if (!isColliding)
        {
            lastGoodHeadsetPosition = headset.position;
        }
        else
        {
            collisionVector = lastGoodHeadsetPosition - headset.position;
            playArea.position += collisionVector;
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
    }

    private void OnTriggerExit(Collider other)
    {
        isColliding = false;
        // collisionVector still holds the last correction, so a squared length under 0.1 means it
        // was shorter than about 0.32 units.
        if (collisionVector.sqrMagnitude < 0.1f)
        {
            other.GetComponent<Renderer>().material.color = Color.green;
        }
    }
}
