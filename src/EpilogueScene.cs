/*
 * Plays epilogue objects one after another by enabling each object's tweens, then waits and moves
 * on. OnFinish_Tween advances the sequence, and OnClick_Next either fast-forwards with a 10x time
 * scale or ends the final wait. NextStep then hands control back to StoryDialogManager, or, when
 * there is no manager, closes the story note and destroys the scene.
 */
using UnityEngine;

public class EpilogueObject : MonoBehaviour
{
	public void EnableTween()
	{
		UITweener[] tweens = transform.GetComponents<UITweener>();
		for( int i = 0; i < tweens.Length; ++i )
		{
			tweens[ i ].enabled = true;
		}
	}
}

/// <summary>
/// Epilogue scene
/// </summary>
public class EpilogueScene : MonoBehaviour
{
	public EpilogueObject[] m_Objects;
	private int	m_ObjIndex;
	
	private bool m_Destroyed;
	
	private void Start()
	{
		UIPanel panel = GetComponent<UIPanel>();
		if( panel != null && StoryDialogManager.Instance == null )
		{
			panel.depth = 400;
		}
		// 시나리오 노트
		if( StoryNote.Instance != null )
		{
			StoryNote.Instance.RootObject.SetActive( true );
		}
		
		m_ObjIndex = 0;
		// Assumes m_Objects has at least one entry.
		m_Objects[ m_ObjIndex ].EnableTween();
	}
	
	public void OnFinish_Tween()
	{
		// Restores normal speed after OnClick_Next may have raised it to 10.
		Time.timeScale = 1f;

		++m_ObjIndex;
		if( m_ObjIndex < m_Objects.Length )
		{
			m_Objects[ m_ObjIndex ].EnableTween();
		}
		else
		{
			if( StoryDialogManager.Instance != null )
			{
				StoryDialogManager.Instance.m_EpilogueObject.SetActive( true );
			}
			// 시나리오 노트
			else if( StoryNote.Instance != null )
			{
				StoryNote.Instance.SkipObject.SetActive( true );
			}
			
			Invoke( "NextStep", 10f );
		}
	}

	private void NextStep()
	{
		// Keeps a later call from tearing the scene down a second time.
		if( m_Destroyed == true ) return;

		if( StoryDialogManager.Instance == null )
		{
			// 시나리오 노트
			if( StoryNote.Instance != null )
			{
				StoryNote.Instance.RootObject.SetActive( false );
				StoryNote.Instance.SkipObject.SetActive( false );
			}
			
			Destroy( gameObject );
			m_Destroyed = true;
		}
		else
		{
			StoryDialogManager.Instance.NextStep();
		}
	}
	
	public void OnClick_Next()
	{
		if( m_ObjIndex < m_Objects.Length )
		{
			Time.timeScale = 10f;
		}
		else
		{
			CancelInvoke( "NextStep" );
			NextStep();
		}
	}
}
