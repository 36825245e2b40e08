using UnityEngine;

public class sher_aya : MonoBehaviour
{
    // Set when the lion has reached the deer, which fails the mission.
    public static bool nas_oye;

    void Start()
    {
        // Statics outlive a scene load, and GamePlay.Start does not clear this one.
        nas_oye = false;
    }
}
