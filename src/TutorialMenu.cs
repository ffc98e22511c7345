/*
 * Runs the two-step opening of the menu tutorial with the same one-second gate as the card and
 * deck tutorials. INTRO shows a talk popup whose callback re-enters NextMenuState, which is why
 * MARSH_01 skips the gate. MARSH_01 closes the popup and switches TutorialMenuManager to its GAME
 * state.
 */
using UnityEngine;

public class TutorialMenu : MonoBehaviour
{
	public enum eTutorialMenuState
	{
		INTRO = 1,
		MARSH_01
	}
	
	public TutorialMenu.eTutorialMenuState _state;
	
	public bool _isAllowedNextState;
	
	public bool m_isRemove;
	
	public float _delta;
	
	public float _nextStateTime = 1f;
	
	private void Start()
	{
		this._state = TutorialMenu.eTutorialMenuState.INTRO;
	}
	
	private void Update()
	{
		if (this._isAllowedNextState)
		{
			return;
		}
		this._delta += Time.deltaTime;
		if (this._delta >= this._nextStateTime)
		{
			this._delta = 0f;
			this._isAllowedNextState = true;
		}
	}
	
	public void NextMenuState()
	{
		if (!this._isAllowedNextState && this._state != TutorialMenu.eTutorialMenuState.MARSH_01)
		{
			return;
		}
		switch (this._state)
		{
		case TutorialMenu.eTutorialMenuState.INTRO:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<PopupManager>.instance.OpenTalk(new string[]
			                                            {
														Singleton<DesignText>.instance.GetText(707u)
			}, delegate
			                                            {
														this.NextMenuState();
			});
			break;
		case TutorialMenu.eTutorialMenuState.MARSH_01:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<TutorialMenuManager>.instance.SetState(TutorialMenuManager.eTutorialMenuManagerState.GAME);
			break;
		}
		// Reports the step by its number before the increment, as the other tutorial scripts do,
		// then advances and rearms the timer.
		DontDestroy<TutorialMenuManager>.instance.SetPrevNextGameObject((int)this._state, base.gameObject, "TutorialMenu");
		this._state++;
		this._isAllowedNextState = false;
		this._delta = 0f;
	}
}
