/*
 * While a player troop is selected and no action is running, holding Fire1 keeps m_pos at the
 * pointer's world point (shifted down by Damage_height pixels) and spawns attack cursor effects
 * from the player troop at timed intervals. TCGAttackCursorObj instances read m_pos as their
 * moving target, so this instance must exist while they run.
 */
using UnityEngine;

public class TCGAttackCursor : SingletonMonoBehaviour<TCGAttackCursor> {

	public Vector3 m_pos;

	public float Damage_height = 40f;
	private GameObject m_cursor;
	private float m_count;
	private float m_checkTime = 0.1f;
	private float m_time = 3f;

	private void Start() {
		m_count = 0f;
	}

	private void Update() {
		if(SingletonMonoBehaviour<TCGManager>.Instance.m_IsAction) {
			return;
		}

		if(SingletonMonoBehaviour<TCGManager>.Instance.m_playerTroopSelect != null) {
			if(Input.GetButton("Fire1")) {		
				// A z of 1 places the point one unit in front of the main camera.
				m_pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y - Damage_height, 1));

				m_count += Time.deltaTime;
				if(m_count >= m_checkTime) {

					// Each spawn shrinks m_time by 10%: 3, 2.7, 2.43, and so on, down to 1. It is
					// passed as the effect speed, so later effects fly faster.
					m_time -= m_time * 0.1f;
					if(m_time <= 1f) {
						m_time = 1f;
					}

					// Subtracting keeps the leftover time, so spawns stay in step with the
					// interval rather than drifting.
					m_count -= m_checkTime;
					m_cursor = Instantiate(AssetBundles.Data.Load("Art_Effects/attackcursor") as GameObject) as GameObject;
					m_cursor.transform.position = SingletonMonoBehaviour<TCGManager>.Instance.m_playerTroop.transform.position;
					m_cursor.GetComponent<TCGAttackCursorObj>().SetFX(m_time);

					// The interval grows by 2% per spawn (0.1, 0.102, ...) up to 0.2 seconds.
					m_checkTime += m_checkTime * 0.02f;
					if(m_checkTime >= 0.2f) {
						m_checkTime = 0.2f;
					}

				}
			}
			if(Input.GetButtonUp("Fire1")) {
				// Release restores the starting pace for the next hold.
				m_count = 0;
				m_checkTime = 0.1f;
				m_time = 3f;
			}
		}
	}

	private void SetAttackCursor() {

	}
}
