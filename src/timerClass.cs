using UnityEngine;

/// <summary>
/// The mission's countdown. myTimer is the time left, which the mission controllers read and zero.
/// </summary>
public class timerClass : MonoBehaviour
{
    public static float myTimer;
    public float timeLimit;

    void Start()
    {
        // A retry or the next level reloads the scene, so each load restarts the countdown.
        myTimer = timeLimit;
    }

    void Update()
    {
        // Scaled time: the countdown stops while time is frozen or this component is disabled.
        myTimer -= Time.deltaTime;
    }
}
