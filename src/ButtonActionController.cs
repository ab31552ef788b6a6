using UnityEngine;

/// <summary>
/// The type of QuickLinks.Click. Nothing calls into it.
/// </summary>
public class ButtonActionController : MonoBehaviour
{
}
