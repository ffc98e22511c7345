// Replacement for NGUI: UIFont, a bitmap font (nothing is drawn here).
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
