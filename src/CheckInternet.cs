using UnityEngine;

/// <summary>
/// Sits on the menu beside its scene controller.
/// </summary>
public class CheckInternet : MonoBehaviour
{
}
