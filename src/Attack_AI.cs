using UnityEngine;

public class Attack_AI : MonoBehaviour
{
    // Set when this kind of animal attacks the player; the mission controllers' Start clears it.
    public static bool isDrawBloodTexture;
}
