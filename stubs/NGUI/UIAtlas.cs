// Replacement for NGUI: UIAtlas, a sprite atlas (nothing is drawn here).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
