/*
 * Flies an effect object from a source to a destination transform with a quintic ease-in. On
 * arrival it reports the hit to the TCGManager singleton, hides itself, and schedules a targeting
 * reset and its own destruction. Update does nothing until SetFX has set both transforms.
 * InitCursor re-registers battle cards and their targets in an order that depends on whether a
 * revenge reply applies.
 */
using System;
using UnityEngine;

public class ProjectileFX : MonoBehaviour
{
	private Transform m_Source;

	private Transform m_Destination;

	private float m_t;

	private bool m_IsHit;

	private float m_Speed = 2f;

	public void SetFX(GameObject source, GameObject destination, float speed)
	{
		this.m_Source = source.transform;
		this.m_Destination = destination.transform;
		this.m_Speed = speed;
		this.m_t = 0f;
	}

	public void InitCursor()
	{
		// The revenge-first order needs all of the following: it is not already the revenge turn,
		// a revenge card exists that neither ignores revenge nor heals, and the player card is
		// alive, used and of a revenge-capable type. Otherwise the player card and its
		// non-priority target go first.
		if (!SingletonMonoBehaviour<TCGManager>.Instance.IsRevengeTurn() && SingletonMonoBehaviour<TCGManager>.Instance.revengeCard != null && !SingletonMonoBehaviour<TCGManager>.Instance.revengeCard.IsIgnoreRevenge() && !SingletonMonoBehaviour<TCGManager>.Instance.revengeCard.IsHeal() && SingletonMonoBehaviour<TCGManager>.Instance.playerCard != null && !SingletonMonoBehaviour<TCGManager>.Instance.playerCard.IsDead() && Util.ByteToBool(SingletonMonoBehaviour<TCGManager>.Instance.playerCard.GetTypeData().is_revenge) && SingletonMonoBehaviour<TCGManager>.Instance.playerCard != null && !SingletonMonoBehaviour<TCGManager>.Instance.playerCard.IsNotUsed())
		{
			SingletonMonoBehaviour<TCGManager>.Instance.SetBattleCard(SingletonMonoBehaviour<TCGManager>.Instance.revengeCard, false);
			SingletonMonoBehaviour<TCGManager>.Instance.SetTarget(SingletonMonoBehaviour<TCGManager>.Instance.revengeTargetCard, null);
			SingletonMonoBehaviour<TCGManager>.Instance.SetBattleCard(SingletonMonoBehaviour<TCGManager>.Instance.opponentCard, false);
			SingletonMonoBehaviour<TCGManager>.Instance.SetTarget(SingletonMonoBehaviour<TCGManager>.Instance.playerTargetCard, null);
		}
		else
		{
			SingletonMonoBehaviour<TCGManager>.Instance.SetBattleCard(SingletonMonoBehaviour<TCGManager>.Instance.playerCard, false);
			SingletonMonoBehaviour<TCGManager>.Instance.SetTarget(SingletonMonoBehaviour<TCGManager>.Instance.playerTargetCardNotPriority, null);
			SingletonMonoBehaviour<TCGManager>.Instance.SetBattleCard(SingletonMonoBehaviour<TCGManager>.Instance.revengeCard, false);
			SingletonMonoBehaviour<TCGManager>.Instance.SetTarget(SingletonMonoBehaviour<TCGManager>.Instance.revengeTargetCard, null);
			SingletonMonoBehaviour<TCGManager>.Instance.SetBattleCard(SingletonMonoBehaviour<TCGManager>.Instance.opponentCard, false);
			SingletonMonoBehaviour<TCGManager>.Instance.SetTarget(SingletonMonoBehaviour<TCGManager>.Instance.playerTargetCard, null);
		}
	}

	public void EffectDestroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		if (this.m_Source != null && this.m_Destination != null)
		{
			// The hit fires once m_t reaches 1, so speed 2 lands in 0.5 s; earlier frames follow
			// the eased curve.
			this.m_t += Time.deltaTime * this.m_Speed;
			if (this.m_t >= 1f)
			{
				base.transform.position = this.m_Destination.position;
				// m_IsHit keeps the hit handling to at most one run.
				if (!this.m_IsHit)
				{
					this.m_IsHit = true;
					if (SingletonMonoBehaviour<TCGManager>.Instance.PlayState == TCGManager.ePlayState.ENEMY_TURN && SingletonMonoBehaviour<TCGManager>.Instance.cameraPerformance.step == TCGCameraPerformance.eCameraFocusState.FOLLOW_EFFECT)
					{
						// During the enemy turn, a camera that is following the effect switches to
						// the target-bounce focus.
						SingletonMonoBehaviour<TCGManager>.Instance.cameraPerformance.SetCameraFocusState(TCGCameraPerformance.eCameraFocusState.TARGET_BOUNCE, null, null);
					}
					SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState(TCGManager.ePlayingState.ATTACK_OPERATION_HIT_EFFECT);
					base.gameObject.SetActive(false);
					// InitCursor is scheduled 0.5 s after the hit and EffectDestroy 2 s after it.
					base.Invoke("InitCursor", 0.5f);
					base.Invoke("EffectDestroy", 2f);
				}
			}
			else
			{
				base.transform.position = EaseCurve.EasingFunction(this.m_Source.position, this.m_Destination.position, this.m_t, EaseCurve.EaseType.easeInQuint);
			}
		}
	}
}
