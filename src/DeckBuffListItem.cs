/*
 * Draws one row of a deck-buff list from the state its parent popup reports. Every frame, Update
 * reads the row's index from the number after ':' in the object name, asks the parent for that
 * index's state, and redraws both the state markers and the description text. Clicking the check
 * box adds or removes the check through the parent and redraws at once, without waiting for the
 * next frame.
 */
using UnityEngine;
using Common;

public class DeckBuffListItem : cUIScrollListBase
{
	public PopupDeckBuffList m_parent;
	public UISprite[] m_sprites;
	public UILabel[] m_labels;
	public GameObject m_lockObject;
	public GameObject m_clockObject;
	public GameObject m_checkObject;

	public UILabel m_contentLabel;

	/// <summary>
	/// Lock greys the row and shows a lock, Unlock shows no marker, Check shows the check mark, and
	/// UnCheck shows the clock.
	/// </summary>
	public enum EState
	{
		Lock,
		Unlock,
		Check,
		UnCheck,
	}

	private EState m_state;

	public EState state
	{
		get { return m_state; }
		private set { m_state = value; }
	}

	/// <summary>
	/// Gives every listed sprite and label the same tint.
	/// </summary>
	private void SetColor( Color _color )
	{
		for( int i = 0; i < m_sprites.Length; i++ )
		{
			m_sprites[ i ].color = _color;
		}

		for( int i = 0; i < m_labels.Length; i++ )
		{
			m_labels[ i ].color = _color;
		}
	}

	/// <summary>
	/// Redraws every frame, so the row always matches the parent's state. The name must contain ':'
	/// followed by an integer, or the split or parse throws.
	/// </summary>
	private void Update()
	{
		string[] names = gameObject.name.Split( ':' );
		int index = int.Parse( names[ 1 ] );

		UpdateUI( m_parent.GetItemState( index ), index );
	}

	public void UpdateUI( EState _state, int _deckBuffId )
	{
		this.state = _state;
		UpdateStateUI();
		UpdateTextUI( _deckBuffId );
	}

	public void UpdateStateUI()
	{
		switch( state )
		{
		case EState.Lock:
			SetColor( Color.gray );
			m_lockObject.SetActive( true );
			m_clockObject.SetActive( false );
			m_checkObject.SetActive( false );
			break;

		case EState.Unlock:
			SetColor( Color.white );
			m_lockObject.SetActive( false );
			m_clockObject.SetActive( false );
			m_checkObject.SetActive( false );
			break;

		case EState.Check:
			SetColor( Color.white );
			m_lockObject.SetActive( false );
			m_clockObject.SetActive( false );
			m_checkObject.SetActive( true );
			break;

		case EState.UnCheck:
			SetColor( Color.white );
			m_lockObject.SetActive( false );
			m_clockObject.SetActive( true );
			m_checkObject.SetActive( false );
			break;
		}
	}

	/// <summary>
	/// Builds the row text: a condition line formatted from the buff's name text, followed by a
	/// green line of bonuses.
	/// </summary>
	private void UpdateTextUI( int _deckBuffId )
	{
		// Both tables are read at the row's position, so every buff needs a row in each of them, in the same order.
		var card_deck_buff_by_condition = Singleton<DesignTable>.instance.LoadedObjects.card_deck_buff_by_condition.Datas[ _deckBuffId ];
		var card_deck_buff = Singleton<DesignTable>.instance.LoadedObjects.card_deck_buff.Datas[ _deckBuffId ];

		uint descId = card_deck_buff.name;
		string descString = Singleton<DesignText>.instance.GetText( descId );

		string conditionString = string.Empty;
		ECardDeckBuffConditionType conditionType = ( ECardDeckBuffConditionType )card_deck_buff_by_condition.condition_type;
		// The format string gets the condition's subject and its count, such as a prefix name or
		// grade and the number of cards needed. Card_Level passes condition_id as the level, and
		// Card_Count passes only the count. Any condition type not listed leaves the line empty.
		switch( conditionType )
		{
		case ECardDeckBuffConditionType.Card_Prefix:
			{
				var card_prefix = Singleton<DesignTable>.instance.LoadedObjects.card_prefix.ids[ card_deck_buff_by_condition.condition_id ];
				conditionString = string.Format( descString, Singleton<DesignText>.instance.GetText( card_prefix.name ), card_deck_buff_by_condition.condition_count );
			}
			break;

		case global::Common.ECardDeckBuffConditionType.Card_Grade:
			{
				string str = Singleton<DesignTable>.instance.LoadedObjects.grade.byKey[ ( byte )card_deck_buff_by_condition.condition_id ].grade;
				conditionString = string.Format( descString, str, card_deck_buff_by_condition.condition_count );
			}
			break;

		case ECardDeckBuffConditionType.Card_Rarity_Type:
			{
				string str = Singleton<DesignText>.instance.GetTextType( "CardRarityType", ( sbyte )card_deck_buff_by_condition.condition_id );
				conditionString = string.Format( descString, str, card_deck_buff_by_condition.condition_count );
			}
			break;

		case ECardDeckBuffConditionType.Card_Level:
			conditionString = string.Format( descString, card_deck_buff_by_condition.condition_id, card_deck_buff_by_condition.condition_count );
			break;

		case ECardDeckBuffConditionType.Card_Count:
			conditionString = string.Format( descString, card_deck_buff_by_condition.condition_count );
			break;

		case ECardDeckBuffConditionType.Card_Sex_Type:
			{
				string str = Singleton<DesignText>.instance.GetTextType( "SexType", ( sbyte )card_deck_buff_by_condition.condition_id );
				conditionString = string.Format( descString, str, card_deck_buff_by_condition.condition_count );
			}
			break;

		case ECardDeckBuffConditionType.Character_Name:
			conditionString = string.Format( descString, Singleton<DesignText>.instance.GetText( card_deck_buff_by_condition.condition_id ), card_deck_buff_by_condition.condition_count );
			break;
		}

		// Util.s_stringBuilder is shared, so it is cleared before use and read out before the
		// method returns.
		Util.s_stringBuilder.Remove( 0, Util.s_stringBuilder.Length );
		Util.s_stringBuilder.AppendLine( conditionString );
		Util.s_stringBuilder.Append( "[00FF00]" );
		// Only positive bonuses are listed. The value fills two entries, texts 263 and 264, with
		// the same amount, and the cost is shown with a minus sign.
		if( card_deck_buff.value > 0 )
		{
			Util.s_stringBuilder.AppendFormat( "{0}+{1}  ", Singleton<DesignText>.instance.GetText( 263 ), card_deck_buff.value );
			Util.s_stringBuilder.AppendFormat( "{0}+{1}  ", Singleton<DesignText>.instance.GetText( 264 ), card_deck_buff.value );
		}

		if( card_deck_buff.hp > 0 )
		{
			Util.s_stringBuilder.AppendFormat( "{0}+{1}  ", Singleton<DesignText>.instance.GetText( 265 ), card_deck_buff.hp );
		}

		if( card_deck_buff.cost > 0 )
		{
			Util.s_stringBuilder.AppendFormat( "{0}-{1}  ", Singleton<DesignText>.instance.GetText( 266 ), card_deck_buff.cost );
		}

		if( card_deck_buff.turn_cost > 0 )
		{
			Util.s_stringBuilder.AppendFormat( "{0}+{1}  ", Singleton<DesignText>.instance.GetText( 267 ), card_deck_buff.turn_cost );
		}

		if( card_deck_buff.limit_time > 0 )
		{
			Util.s_stringBuilder.AppendFormat( "{0}+{1}  ", Singleton<DesignText>.instance.GetText( 268 ), card_deck_buff.limit_time );
		}
		Util.s_stringBuilder.Append( "[-]" );


		m_contentLabel.text = Util.s_stringBuilder.ToString();
	}

	/// <summary>
	/// Only Unlock and Check rows react: an Unlock row asks the parent to add the check, a Check
	/// row asks it to remove it, and the row then redraws from the state the parent returns. Lock
	/// and UnCheck rows ignore clicks.
	/// </summary>
	public void OnClick_CheckBox( GameObject _obj )
	{
		Util.Log( "obj:" + _obj.name );
		string[] names = _obj.name.Split( ':' );
		int index = int.Parse( names[ 1 ] );

		if( state == EState.Unlock )
		{
			DontDestroy<SoundFXManager>.instance.PlayOneShotFromID( 2003, 1.0f );
			m_parent.CheckAdd( index );
			UpdateUI( m_parent.GetItemState( index ), index );
		}
		else if( state == EState.Check )
		{
			DontDestroy<SoundFXManager>.instance.PlayOneShotFromID( 2003, 1.0f );
			m_parent.CheckSub( index );
			UpdateUI( m_parent.GetItemState( index ), index );
		}
	}
}
