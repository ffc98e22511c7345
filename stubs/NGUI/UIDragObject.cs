// Replacement for NGUI: UIDragObject keeps what a drag would move and how (there is no pointer input here).
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	public enum DragEffect
	{
		MomentumAndSpring,
	}

	public Transform target;
	public UIRect panelRegion;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
}
