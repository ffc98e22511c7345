/*
 * Queues floating status popups for battle cards and shows them one at a time. SetStatusAdd builds
 * a Status with label text and color and appends it. Every 0.5 s, Update takes the head entry only
 * if TCGManager's turnChangeState equals that entry's state. It spawns a Status_UI label at the
 * character card's status anchor, applies the stat change, and may play the skill's effect prefab
 * and sound. The name fields are cleared when the queue empties.
 */
using System;
using System.Collections.Generic;
using AssetBundles;
using UnityEngine;

public class TCGStatusEffect : MonoBehaviour
{
	public enum eStatusAttackType
	{
		ATTACK,
		SKILL,
		BUFF
	}

	public class Status
	{
		public BattleCard card;

		public BattleCard charaCard;

		public TCGManager.ePlayingState state;

		public TCGManager.ePlayingState StatusEffectPlayingState { get { return this.state; } }

		public Card.eStatus elementType;

		public TCGStatusEffect.eStatusAttackType attackType;

		public uint id;

		public Color color;

		public string text;

		public bool isPlus;

		public int value;

		public Status(BattleCard card, BattleCard charaCard, TCGManager.ePlayingState state, Card.eStatus elementType, TCGStatusEffect.eStatusAttackType attackType, uint id, bool isPlus, int value)
		{
			// This local holds only the stat label, apart from the text field that receives the
			// final popup string.
			string text = string.Empty;
			this.card = card;
			this.charaCard = charaCard;
			this.state = state;
			this.elementType = elementType;
			this.attackType = attackType;
			this.id = id;
			Card.eStatus eStatus = elementType;
			// Each stat gets a label and color; NAME is yellow with no label, and any other status
			// keeps the default color and an empty label.
			if (eStatus != Card.eStatus.NAME)
			{
				if (eStatus != Card.eStatus.HP)
				{
					if (eStatus != Card.eStatus.ATTACK)
					{
						if (eStatus != Card.eStatus.ATTACK_RANGE)
						{
							if (eStatus != Card.eStatus.COST)
							{
								if (eStatus != Card.eStatus.HEAL)
								{
									if (eStatus == Card.eStatus.DEFENCE)
									{
										this.color = new Color(0f, 255f, 255f);
										text = "DEF";
									}
								}
								else
								{
									this.color = new Color(255f, 202f, 202f);
									text = "HEAL";
								}
							}
							else
							{
								this.color = new Color(255f, 255f, 255f);
								text = "COST";
							}
						}
						else
						{
							this.color = new Color(255f, 0f, 255f);
							text = "RANGE";
						}
					}
					else
					{
						this.color = new Color(255f, 202f, 202f);
						text = "ATK";
					}
				}
				else
				{
					this.color = new Color(199f, 222f, 255f);
					text = "HP";
				}
			}
			else
			{
				this.color = new Color(255f, 255f, 0f);
			}
			// A skill or buff NAME shows the table name up to its first underscore. Every other
			// entry shows label, sign and magnitude: ATTACK, isPlus false, value -3 gives "ATK
			// -3".
			if (elementType == Card.eStatus.NAME && attackType != TCGStatusEffect.eStatusAttackType.ATTACK)
			{
				if (attackType == TCGStatusEffect.eStatusAttackType.SKILL)
				{
					this.text = Util.StringFormat("{0}", new object[]
					{
						this.GetSkillName(Singleton<DesignText>.Instance.GetText(Singleton<DesignTable>.Instance.Data.CardSkillTable.table[id].name))
					});
				}
				else
				{
					this.text = Util.StringFormat("{0}", new object[]
					{
						this.GetSkillName(Singleton<DesignText>.Instance.GetText(Singleton<DesignTable>.Instance.Data.CardBuffTable.table[id].name))
					});
				}
			}
			else
			{
				string format = "{0} {1}{2}";
				object[] array = new object[3];
				array[0] = text;
				string arg;
				if (isPlus)
				{
					arg = "+";
				}
				else
				{
					arg = "-";
				}
				array[1] = arg;
				array[2] = Math.Abs(value);
				this.text = Util.StringFormat(format, array);
			}
			this.isPlus = isPlus;
			this.value = value;
		}

		private string GetSkillName(string str)
		{
			string[] array = str.Split(new char[]
			{
				'_'
			});
			return array[0];
		}
	}

	public List<TCGStatusEffect.Status> mStatusList = new List<TCGStatusEffect.Status>();

	public List<TCGStatusEffect.Status> statusEffectList { get { return this.mStatusList; } }

	private GameObject m_StatusResource;

	private float m_Timer;

	private float m_Speed = 0.5f;

	private string mPreEffectName = string.Empty;

	private string mSkillName = string.Empty;

	private void Awake()
	{
		this.m_StatusResource = (Resources.Load("UI/Prefabs/TCG/Status_UI") as GameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.GetStatusCount() > 0)
		{
			this.m_Timer += Time.deltaTime;
			// One entry per 0.5 s; a head whose state differs from turnChangeState holds back
			// every entry behind it.
			if (this.m_Timer >= this.m_Speed)
			{
				this.m_Timer = 0f;
				if (this.GetStatusCount() > 0 && SingletonMonoBehaviour<TCGManager>.Instance.turnChangeState == this.mStatusList[0].state)
				{
					GameObject statusUI = UnityEngine.Object.Instantiate(this.m_StatusResource, Vector3.zero, Quaternion.identity) as GameObject;
					statusUI.transform.position = this.mStatusList[0].charaCard.statusEffect.transform.position;
					statusUI.transform.parent = base.transform;
					statusUI.transform.name = "Status_UI";
					UILabel valueLabel = statusUI.transform.FindChild("Value").GetComponent<UILabel>();
					valueLabel.text = this.mStatusList[0].text;
					valueLabel.color = this.mStatusList[0].color;
					TweenPosition valueTween = Util.FindChildObject(statusUI, "Value").GetComponent<TweenPosition>();
					// The label's tween rises from y 50 to y 100.
					valueTween.from.y = 50f;
					valueTween.to.y = 100f;
					// The stat change is applied when its popup appears, not when queued; the
					// entry leaves the queue after both steps.
					this.ProcessStatus(this.mStatusList[0]);
					this.ProcessEffect(this.mStatusList[0]);
					this.mStatusList.RemoveAt(0);
				}
			}
		}
		else
		{
			// With the queue drained, an empty mPreEffectName lets the next skill effect play
			// again.
			this.mPreEffectName = string.Empty;
			this.mSkillName = string.Empty;
		}
	}

	public void SetStatusAdd(BattleCard card, BattleCard charaCard, TCGManager.ePlayingState state, Card.eStatus elementType, TCGStatusEffect.eStatusAttackType attackType, uint id, bool isPlus, int value)
	{
		// A NAME entry is dropped while any queued entry from the same card remains, so a card's
		// action announces its name once per queued run.
		if (this.GetSameAttackCardSkill(card) && elementType == Card.eStatus.NAME)
		{
			return;
		}
		if (elementType == Card.eStatus.NAME && id != 0u)
		{
			if (attackType == TCGStatusEffect.eStatusAttackType.SKILL)
			{
				this.mSkillName = this.GetSkillName(Singleton<DesignText>.Instance.GetText(Singleton<DesignTable>.Instance.Data.CardSkillTable.table[id].name));
			}
			else if (attackType == TCGStatusEffect.eStatusAttackType.BUFF)
			{
				this.mSkillName = this.GetSkillName(Singleton<DesignText>.Instance.GetText(Singleton<DesignTable>.Instance.Data.CardBuffTable.table[id].name));
			}
		}
		TCGStatusEffect.Status status = new TCGStatusEffect.Status(card, charaCard, state, elementType, attackType, id, isPlus, value);
		this.mStatusList.Add(status);
	}

	private bool GetSameAttackCardSkill(BattleCard card)
	{
		for (int i = 0; i < this.mStatusList.Count; i++)
		{
			if (this.mStatusList[i].card.Equals(card))
			{
				return true;
			}
		}
		return false;
	}

	private int GetStatusCount()
	{
		return this.mStatusList.Count;
	}

	private void ProcessStatus(TCGStatusEffect.Status status)
	{
		// ATTACK, ATTACK_RANGE and COST pass the signed value; HP uses isPlus for direction and
		// HEAL always adds. NAME and DEFENCE change no stat.
		switch (status.elementType)
		{
		case Card.eStatus.HP:
			if (status.isPlus)
			{
				status.charaCard.IncreaseHP(Math.Abs(status.value));
			}
			else
			{
				status.charaCard.DecreaseHP(Math.Abs(status.value));
			}
			break;
		case Card.eStatus.ATTACK:
			status.charaCard.AddValue(status.value);
			break;
		case Card.eStatus.ATTACK_RANGE:
			status.charaCard.AddRange(status.value);
			break;
		case Card.eStatus.HEAL:
			status.charaCard.IncreaseHP(Math.Abs(status.value));
			break;
		case Card.eStatus.COST:
			status.charaCard.AddCost(status.value);
			break;
		}
	}

	private void ProcessEffect(TCGStatusEffect.Status status)
	{
		if (status.attackType == TCGStatusEffect.eStatusAttackType.SKILL)
		{
			// Only a skill entry with a nonzero id and a non-empty fx_prefab spawns an effect, and
			// only if none has played since the queue last emptied.
			if (status.id == 0u)
			{
				return;
			}
			design.tbl_card_skill cardSkill = Singleton<DesignTable>.Instance.Data.CardSkillTable.table[status.id];
			if (this.mPreEffectName.Equals(string.Empty) && status.charaCard.statusEffect != null && status.id != 0u && !cardSkill.fx_prefab.Equals(string.Empty))
			{
				GameObject effect = UnityEngine.Object.Instantiate(AssetBundles.Data.Load("Art_Effects/Skill/" + cardSkill.fx_prefab) as GameObject, status.charaCard.statusEffect.transform.position, Quaternion.identity) as GameObject;
				// The effect is parented to the card's status anchor with zero local rotation, and
				// the card is flagged isSpecialMove.
				effect.transform.parent = status.charaCard.statusEffect.transform;
				effect.transform.localRotation = Quaternion.identity;
				status.charaCard.isSpecialMove = true;
				this.mPreEffectName = cardSkill.fx_prefab;
				// The sound is skipped when no SoundFXManager instance exists.
				if (DontDestroy<SoundFXManager>.Instance != null)
				{
					DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(cardSkill.sound_id, 1f);
				}
			}
		}
	}

	private string GetSkillName(string str)
	{
		// Keeps the segment before the first underscore; a string without one comes back whole.
		string[] array = str.Split(new char[]
		{
			'_'
		});
		return array[0];
	}
}
