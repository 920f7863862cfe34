using UnityEngine;

/// <summary>
/// Marks the player's car object; RP3D.GetCliusCar finds it on the parent of the named car.
/// </summary>
public class Car : MonoBehaviour
{
}
