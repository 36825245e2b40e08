using UnityEngine;

public class Animal_attack : MonoBehaviour
{
    // Set when this kind of animal attacks the player; the mission controllers' Start clears it.
    public static bool isDrawBloodTexture;
}
