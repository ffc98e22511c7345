using UnityEngine;

/// <summary>
/// Base of the row scripts of a UIDraggablePanel2.
/// </summary>
public class cUIScrollListBase : MonoBehaviour
{
}
