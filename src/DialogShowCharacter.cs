/*
 * Slides a newly shown dialog character from a side offset into place, then hands it to the linked
 * DialogCharacter. SetShowChar starts the slide and Update advances it over about half a second,
 * with only one character in flight at a time.
 */
using UnityEngine;

public class DialogShowCharacter : MonoBehaviour
{
	public DialogCharacter	m_Dialog_Character;

	private GameObject		m_ShowChar;
	private Vector3 		m_BasePos = new Vector3( 0.3f, 0f, 0f );
	private Vector3 		m_BasePos_Right = new Vector3( -0.3f, 0f, 0f );
	private Vector3			m_TweenStart;
	private float			m_Tween_Count = 0f;

	public void SetShowChar( GameObject _char, bool _left )
	{
		if( _char == null ) return;
		// A different character that is still sliding in is destroyed, while passing the same
		// object again just restarts its slide.
		if( m_ShowChar != null && m_ShowChar != _char )
			Destroy( m_ShowChar );
		m_ShowChar = _char;
		m_ShowChar.transform.parent = this.transform;
		Util.InitTransform( m_ShowChar.transform );
		m_ShowChar.transform.position = m_BasePos;
		
		m_Tween_Count = 0f;
		if( _left == true )
			m_TweenStart = this.m_BasePos;
		else
			m_TweenStart = this.m_BasePos_Right;
	}
	
	private void Update()
	{
		if( m_ShowChar != null )
		{
			m_Tween_Count += Time.deltaTime * 2f;
			if( m_Tween_Count < 1f )
			{
				Vector3 pos = EaseCurve.EasingFunction( m_TweenStart, Vector3.zero, m_Tween_Count, EaseCurve.EaseType.easeOutQuad );
				m_ShowChar.transform.localPosition = pos;
			}
			else
			{
				m_Dialog_Character.SetDialogChar( m_ShowChar );
				m_ShowChar = null;
			}
		}
	}
}
