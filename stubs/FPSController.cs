// Stand-in for the engine's first-person controller asset: the scripts only switch it on and off.
using UnityEngine;

public class FPSController : MonoBehaviour
{
}
