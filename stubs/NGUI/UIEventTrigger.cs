// Replacement for NGUI: UIEventTrigger, the component that turns touches into events (no input here).
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
}
