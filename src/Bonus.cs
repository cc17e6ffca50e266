using UnityEngine;

/// <summary>
/// The garage's bonus panel; CarsView holds one, and nothing of it is called.
/// </summary>
public class Bonus : MonoBehaviour
{
}
