// Plays the engine and the headset for each component on one walk into a wall that fills z >= 1.
using System;
using UnityEngine;
using VRTK;

public static class Example
{
    public static void Main()
    {
        Console.WriteLine("Each frame: headset z, play area z, wall colour, fade colour");
        Run<InstantPushback>();
        Run<DelayedPushback>();
        Run<ScreenFade>();
        Run<Teleport>();
    }

    private static void Run<T>() where T : MonoBehaviour, new()
    {
        Console.WriteLine(typeof(T).Name);
        Transform playArea = new GameObject().transform;
        GameObject head = new GameObject();
        Collider wall = new GameObject().AddComponent<Collider>();
        Material wallMaterial = wall.gameObject.AddComponent<Renderer>().material;
        head.AddComponent<T>();
        VRTK_DeviceFinder.headset = head.transform;
        VRTK_DeviceFinder.playArea = playArea;

        Vector3 trackedHead = new Vector3(0, 0, 0.45f);
        head.transform.position = trackedHead;
        head.SendMessage("OnEnable");
        bool inside = false;
        // The head walks into the wall for 10 frames, stands for 15 and walks back for 10.
        for (int frame = 0; frame < 35; frame++)
        {
            Time.deltaTime = 0.1f;
            trackedHead += new Vector3(0, 0, frame < 10 ? 0.1f : frame < 25 ? 0 : -0.1f);
            head.transform.position = playArea.position + trackedHead;
            if ((head.transform.position.z >= 1) != inside)
            {
                inside = !inside;
                head.SendMessage(inside ? "OnTriggerEnter" : "OnTriggerExit", wall);
            }
            head.SendMessage("Update");
            // The headset follows the play area, as its child in the scene would.
            head.transform.position = playArea.position + trackedHead;
            Console.WriteLine("{0,6:F2} {1,6:F2}  {2}  {3}", head.transform.position.z, playArea.position.z,
                wallMaterial.color, VRTK_SDK_Bridge.fadeColor);
        }
    }
}
