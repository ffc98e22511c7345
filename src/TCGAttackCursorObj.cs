/*
 * Moves one attack cursor effect, spawned by TCGAttackCursor, from the player troop toward
 * TCGAttackCursor.m_pos, and destroys it when the run ends. After SetFX it eases over 1/speed
 * seconds. It also removes itself as soon as an enemy is selected, the player selection is
 * cleared, the manager acts outside the player idle and revenge turns, or Fire1 is released.
 */
using UnityEngine;

public class TCGAttackCursorObj : MonoBehaviour {

	private float m_count;
	private float m_speed;
	private bool m_isAction;

	public void SetFX(float speed) {
		m_speed = speed;
		m_count = 0f;
		m_isAction = true;
	}

	private void Update() {
		if(m_isAction && SingletonMonoBehaviour<TCGManager>.Instance.m_playerTroopSelect != null) {
			if(SingletonMonoBehaviour<TCGManager>.Instance.m_enemyTroopSelect != null) {
				m_isAction = false;
				Destroy(gameObject);
				return;
			} else {
				// m_count runs from 0 to 1, so a speed of 3 finishes in about 0.33 seconds and a
				// speed of 1 in 1 second.
				m_count += Time.deltaTime * m_speed;
				// The start point is re-read every frame, so the path follows the troop if it
				// moves.
				transform.position = EaseCurve.EasingFunction(SingletonMonoBehaviour<TCGManager>.Instance.m_playerTroop.transform.position, SingletonMonoBehaviour<TCGAttackCursor>.Instance.m_pos, m_count, EaseCurve.EaseType.easeInOutQuad);

				if(m_count >= 1f) {
					m_isAction = false;
					Destroy(gameObject);
					return;
				}
			}
		} else if(m_isAction && SingletonMonoBehaviour<TCGManager>.Instance.m_playerTroopSelect == null) {
			m_isAction = false;
			Destroy(gameObject);
		}

		// This check runs whether or not SetFX has been called.
		if(SingletonMonoBehaviour<TCGManager>.Instance.IsAction && SingletonMonoBehaviour<TCGManager>.Instance.PlayState != TCGManager.ePlayState.PLAYER_IDEL_TURN && SingletonMonoBehaviour<TCGManager>.Instance.PlayState != TCGManager.ePlayState.PLAYER_REVENGE_TURN) {
			m_isAction = false;
			Destroy(gameObject);
			return;
		}
		if(Input.GetButtonUp("Fire1")) {
			Destroy(gameObject);
		}
	}
}
