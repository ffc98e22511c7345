/*
 * Keeps this NGUI element over a world-space target by projecting the target through its layer's
 * camera to viewport space and back out through the UI camera; SetTarget must run first so both
 * cameras are set.
 */
using UnityEngine;

public class FollowNGUIToObject : MonoBehaviour {

	private Camera WorldCam;
	private Camera NGUICam;
	private Transform target;
	
	// Update is called once per frame
	void Update () {
		Follow();
	}

	private void Follow()
	{
		if(target != null)
		{
			Vector3 pos;
			pos.x = target.transform.position.x;
			pos.y = target.transform.position.y;
			pos.z = target.transform.position.z;
			
			Vector3 screenPosition = NGUICam.ViewportToWorldPoint( WorldCam.WorldToViewportPoint( pos ) );
			screenPosition.z = 0;
			this.transform.position = screenPosition;
		}else{
			// With no target, the element is moved to x = 1000.
			this.transform.position = new Vector3(1000,0,0);
		}
	}

	public void SetTarget(Transform trans)
	{
		target = trans;
		if (trans ==null)return;
		if(!this.gameObject.activeSelf)this.gameObject.SetActive(true);
		WorldCam = NGUITools.FindCameraForLayer(trans.gameObject.layer);
		NGUICam = NGUITools.FindCameraForLayer(gameObject.layer);
		this.transform.position = new Vector3(1000,0,0);
		Follow();
	}

}
