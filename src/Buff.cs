using UnityEngine;
using design;

/// <summary>
/// A card buff: links the card that caused it, the owning card and the buff table row, and toggles
/// its visual effect.
/// </summary>
public class Buff
{
	public enum eStatType
	{
		COST = 0,
		ATTACK,
		ATTACK_RANGE,
		HEAL,
		HEAL_AREA,
		HP
	}	
	
	public uint BuffID;
	
	#region Private member
	private bool				m_BuffActive						= false;			// 버프가 활성화되었는지 체크(True, False)
	private BattleCard 			m_ActiveCard						= null;				// 이펙트를 발동되게 만드는 카드 객체
	private tbl_card_skill		m_SkillData							= null;				// 카드 스킬 데이터
	private BattleCard 			m_OwnerCard							= null;				// 버프(카드 효과)의 주인 이펙트(Shadow)
	private tbl_card_buff		m_BuffData							= null;				// 버프 데이터 (Status 스테이터스)
	private bool 				m_UpdateBuff = false;									// 버프 계산 업데이트가 되었는지
	#endregion
	
	public Buff( BattleCard _activeCard, BattleCard _owner, tbl_card_skill _effectSkill, uint _skindID, bool _isBuffActive )
	{
		ActiveCard = _activeCard;
		OwnerCard = _owner;
		SkillData = _effectSkill;
		BuffID = _skindID;
		// Throws if the buff id is not in the buff table.
		BuffData = Singleton<DesignTable>.Instance.Data.CardBuffTable.Buffs[ _skindID ];
		IsBuffActive = _isBuffActive;
		// Marked updated on creation.
		Update = true;
	}

	/// <summary>
	/// 버프 진행 유무 설정
	/// </summary>
	public bool IsBuffActive
	{
		get{ return m_BuffActive; }
		private set{ m_BuffActive = value; }
	}

	/// <summary>
	/// 버프의 효과를 발생시킨 출동한 카드의 객체
	/// </summary>
	public BattleCard ActiveCard
	{
		get{ return m_ActiveCard; }
		private set{ m_ActiveCard = value; }
	}

	/// <summary>
	/// 버프의 효과를 발생시킨 카드 스킬의 데이터
	/// </summary>
	public tbl_card_skill SkillData
	{
		get{ return m_SkillData; }
		private set{ m_SkillData = value; }
	}

	/// <summary>
	/// 버프 이펙트의 주인(Shadow)을 찾는다
	/// </summary>
	public BattleCard OwnerCard
	{
		get{ return m_OwnerCard; }
		private set{ m_OwnerCard = value; }
	}

	/// <summary>
	/// 버프 스탯 종류와 값을 찾음
	/// </summary>
	public tbl_card_buff BuffData
	{
		get{ return m_BuffData; }
		private set{ m_BuffData = value; }
	}
	
	/// <summary>
	/// 버프의 계산 업데이트가 잘 되었는지
	/// </summary>
	public bool Update
	{
		get{ return m_UpdateBuff; }
		set{ m_UpdateBuff = value; }
	}
	
	public tbl_card_buff buffData { get{ return m_BuffData; } }
	public tbl_card_buff BufData { get{ return m_BuffData; } }
	public BattleCard card { get{ return m_ActiveCard; } }
	public BattleCard Buf { get{ return m_ActiveCard; } }
	public bool isPassive { get{ return m_BuffActive; } }
	public bool isFlag { get{ return m_BuffActive; } }
	public byte Duration { get{ return m_BuffData.buff_destroy_trigger_type; } }

	/// <summary>
	/// 버프가 살아있는지 (false면 BuffManager에서 제거된다)
	/// </summary>
	public bool isActive = true;
	
	public void BuffActive( bool _isActive )
	{
		if( m_OwnerCard != null )
		{
			// Buff effect type 6 triggers a summon condition recheck for the owner's side.
			if( m_BuffData.buff_state_effect_type == 6 ) // 소환조건 체크해주기
			{
				TCGManager.Instance.SummonCheck( m_OwnerCard.IsPlayer() );
			}
			
			// 객체가 있을 경우에만 처리해 준다.
			if( m_OwnerCard.Shadow != null )
			{
				// Assumes the shadow has a "Buf" child; without one this throws before the prefab
				// lookup.
				Transform effect = m_OwnerCard.Shadow.transform.Find( "Buf" ).FindChild( m_BuffData.fx_prefab );
				if( effect != null  && !string.IsNullOrEmpty( m_BuffData.fx_prefab ) )
				{
					effect.gameObject.SetActive( _isActive );
				}
			}
		}
	}
}
