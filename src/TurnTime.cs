/*
 * Shows the remaining turn time as a radial fill and a rotation, and turns on an alert when a
 * tenth or less remains.
 */
using UnityEngine;

public class TurnTime : MonoBehaviour {

	public UISprite m_sprite;
	public Transform m_transform;
    public GameObject objAlert;

	void Update () {
		// With m_time 3 and m_maxTime 30 the value is 0.1, giving a fill of 0.1, a 36-degree
		// rotation and a visible alert.
		float value = SingletonMonoBehaviour<TCGManager>.Instance.m_time / SingletonMonoBehaviour<TCGManager>.Instance.m_maxTime;
		m_sprite.fillAmount = value;
		m_transform.localEulerAngles = new Vector3( 0.0f , 0.0f , value * 360.0f );

        if (value <= 0.1f)
        {
            // The activeSelf checks avoid calling SetActive every frame when nothing changes.
            if (!objAlert.activeSelf) objAlert.SetActive(true);
        }
        else
        {
            if (objAlert.activeSelf) objAlert.SetActive(false);
        }
	}
}
