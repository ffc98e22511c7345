/*
 * Drives a card-formation screen with two states: choosing a table position and browsing owned
 * cards. Start looks up the table, the owned-card scroll list and the main camera. Update then
 * raycasts from the mouse while Fire1 is held. A hit on an object named 1, 2 or 3 stores that
 * number as the card filter and switches to card selection, which shows the scroll list; Escape
 * switches back and hides it.
 */
using UnityEngine;

/// <summary>
/// 카드 편성화면 
/// </summary>
public class DeckSettingMenu : MonoBehaviour 
{
	GameObject m_obTable;
	GameObject m_obCardScrollView;		// 보유카드 스크롤 UI
	
	private enum eDeckState
	{
		Select_Position,
		Select_Card
	}

	Camera m_cmMainCamera;
	RaycastHit m_cmhHit;
	Ray m_cmRay;

	eDeckState m_eState = eDeckState.Select_Position;
	uint m_uiFilterCardPosition = 3;

	void Start()
	{
		m_obTable = Util.FindChildObject(this.gameObject, "table");
		m_obTable.SetActive(true);
		
		m_obCardScrollView = Util.FindChildObject(this.gameObject, "Panel_ScrollList");
		m_obCardScrollView.SetActive(false);
		
		// Looked up by name once in Start; every raycast in Update depends on it.
		m_cmMainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
	}

	void Update()
	{
		if(m_eState == eDeckState.Select_Position)
		{
			// GetButton stays true on every frame the button is held, not only on the first.
			if(Input.GetButton("Fire1"))
			{
				m_cmRay = m_cmMainCamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(m_cmRay, out m_cmhHit))
				{
					if(m_cmhHit.transform.name.Equals("1"))
					{
						SetSelectCardFilter(uint.Parse(m_cmhHit.transform.name));
						SetState(eDeckState.Select_Card);
					}
					else if(m_cmhHit.transform.name.Equals("2"))
					{
						SetSelectCardFilter(uint.Parse(m_cmhHit.transform.name));
						SetState(eDeckState.Select_Card);
					}
					else if(m_cmhHit.transform.name.Equals("3"))
					{
						SetSelectCardFilter(uint.Parse(m_cmhHit.transform.name));
						SetState(eDeckState.Select_Card);
					}
				}
			}
		}
		else if(m_eState == eDeckState.Select_Card)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				SetState(eDeckState.Select_Position);
			}
		}
	}

	void SetState(eDeckState state)
	{
		m_eState = state;

		switch(state)
		{
			case eDeckState.Select_Position:
				m_obCardScrollView.SetActive(false);
				break;

			case eDeckState.Select_Card:
				m_obCardScrollView.SetActive(true);
				break;
		}
	}

	void SetSelectCardFilter(uint position)
	{
		m_uiFilterCardPosition = position;
	}
}
