using UnityEngine;

/// <summary>
/// Marks the buy button of a garage slot.
/// </summary>
public class CarBuyButton : MonoBehaviour
{
}
