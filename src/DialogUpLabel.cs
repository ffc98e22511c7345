/*
 * Shows one line of upper-box dialog text with a typewriter effect and animates the speaking
 * character's face by swapping three textures. OnEvent_SetText starts a line and calls PlayFacial.
 * NextStep either completes the typing or advances the story. Update flips facial frames until
 * StopFacial or a failed texture load clears m_ObjFacial.
 */
using UnityEngine;

public class DialogUpLabel : MonoBehaviour
{
	public string m_Label;
	public UISprite m_NextUI;
	public UILabel m_Label_Up;
	public TypewriterEffect m_Effect;

	#region Facial Anim
	private GameObject m_ObjFacial;
	private float m_FacialTick;
	private int m_FacialCount;
	/// <summary>
	/// Frames 01 to 03 loaded by PlayFacial, and index 0 is also the resting face that StopFacial
	/// restores.
	/// </summary>
	private Texture[] m_FacialTexture = new Texture[ 3 ];
	#endregion
	
	private void OnEnable()
	{
		m_Label_Up.text	= string.Empty;
		m_Effect.enabled = false;
	}
	
	private void OnDisable()
	{
		m_Label_Up.text	= string.Empty;
		m_Effect.enabled = false;
	}
	
	public void OnEvent_SetText()
	{
		m_Label_Up.text	= m_Label;
		m_Effect.enabled = true;
		m_Effect.ResetToBeginning();
		m_NextUI.enabled = false;
		
		// 캐릭터리소스에 따른 Facial Anim 재생
		PlayFacial( DialogCharacter.Instance.m_curCharName );
	}
	
	public void NextStep()
	{
		// An enabled next indicator means the line is fully shown, so the first tap on an
		// unfinished line only completes the typing.
		if( m_NextUI.enabled == true )
		{
			StoryDialogManager.Instance.NextStep();
		}
		else
		{
			m_Effect.Finish();
		}
	}

	private string GetCharacterName( string _charName )
	{
		// Drops the last two characters, so "hero01" gives "hero", and a name shorter than two
		// characters makes Substring throw.
		return _charName.Substring(0, _charName.Length - 2 );
	}
	
	private void PlayFacial( string _id )
	{
		string objName = "";
		string facialName = "";

		objName = Util.StringFormat( "{0}_head", GetCharacterName( _id ) );
		m_ObjFacial = GameObject.Find( objName );
		if( m_ObjFacial == null )
		{
			objName = Util.StringFormat( "{0}_head01", GetCharacterName( _id ) );
			m_ObjFacial = GameObject.Find( objName );
		}
		
		m_FacialTick = 0f;
		m_FacialCount = 0;

		for( int i = 0; i < 3; ++i )
		{
			facialName = Util.StringFormat( "{0}_facial{1:00}", GetCharacterName( _id ), i + 1 );
			Object temp = AssetBundles.Data.Load( "Art_Facial_JR/" + facialName );
			if( temp != null )
			{
				m_FacialTexture[ i ] = temp as Texture;
			}
			else
			{
				// Any missing frame turns the facial animation off for this line.
				m_ObjFacial = null;
				break;
			}
		}
	
		DontDestroy<SoundFXBGMManager>.Instance.PlayFromID( 1014, 1f );
	}
	
	public void StopFacial()
	{
		DontDestroy<SoundFXBGMManager>.Instance.Stop();
		if( m_ObjFacial != null )
		{
			m_ObjFacial.renderer.material.SetTexture( "_MainTex", m_FacialTexture[ 0 ] );
		}
		m_ObjFacial = null;
	}
	
	private void Update()
	{
		UpdateFacial();
	}
	
	private void UpdateFacial()
	{
		if( m_ObjFacial != null )
		{
			m_FacialTick += Time.deltaTime;
			if( m_FacialTick > 0.1f )
			{
				// Frame 2 is shown on every other 0.1 s tick, alternating with a randomly chosen
				// other frame.
				if( m_FacialCount != 2 )
				{
					m_FacialCount = 2;
				}
				else
				{
					m_FacialCount = Util.RandExceptInt( 0, 2, m_FacialCount );
					
					// 90퍼센트 확률로 눈을 감지 않는다.
					if(  1 == m_FacialCount && true == Util.IsProbability100( 90f ) )
					{
						m_FacialCount = 0;
					}
				}
				m_ObjFacial.renderer.material.SetTexture( "_MainTex", m_FacialTexture[ m_FacialCount ] );
				m_FacialTick = 0f;
			}
		}
	}
}
