/*
 * Slides a menu panel in or out with its TweenPosition, and plays a short sideways shake when a
 * move is refused. SetDir must be called before the object is enabled, because OnEnable reads the
 * stored direction, opens the loading popup and plays the tween. OnFinish_Tween then closes the
 * loading popup, or deactivates the object after PlayDisable. The shake runs frame by frame from
 * Update through UpdateCantMove, which closes the loading popup opened when the shake began.
 */
using UnityEngine;

public class MenuEnableTween : MonoBehaviour
{
	public enum eDir
	{
		ENABLE_TO_UP,
		ENABLE_TO_LEFT,
		ENABLE_TO_RIGHT,
		DISABLE_TO_DOWN,
		DISABLE_TO_LEFT,
		DISABLE_TO_RIGHT,
	}
	
	private enum eCantMoveState
	{
		NONE,
		PLAY_LEFT,
		PLAY_RIGHT,
	}
	/// <summary>
	/// Stays ENABLE_TO_UP, the first enum value, until SetDir is called.
	/// </summary>
	private eDir _eDir;
	private eCantMoveState _cantMoveState;
	private bool _isDisable;
	private TweenPosition _tween;
	private float _timer = 0;
	/// <summary>
	/// Shake timing: 0.1 s out to the 50-unit offset and about 0.1 s back, 0.2 s in total.
	/// </summary>
	private float _moveTime = 0.1f;
	private Vector3 _moveVel = new Vector3(50, 0, 0);
	private Vector3 _moveVel2 = new Vector3(-50, 0, 0);
	
	private void Awake()
	{
		_tween = GetComponent<TweenPosition> ();
	}
	
	public void SetDir(eDir eDir)
	{
		_eDir = eDir;
	}
	
	/// <summary>
	/// With no PopupManager instance, neither the loading popup nor the tween runs.
	/// </summary>
	void OnEnable()
	{
		if (PopupManager.GetInstance () != null) {
			PopupManager.GetInstance ().OpenLoading(null);
			_isDisable = false;
			PlayTween();
		}
	}
	
	private void PlayTween()
	{
		switch (_eDir) {
		// Enable cases start off-screen (1280 below, or 720 to the right or left) and end at the
		// origin; disable cases start at the origin and end off-screen.
		case eDir.ENABLE_TO_UP:
			transform.localPosition = new Vector3(0, -1280, 0);
			_tween.from = transform.localPosition;
			_tween.to = Vector3.zero;
			break;
		case eDir.ENABLE_TO_LEFT:
			transform.localPosition = new Vector3(720, 0, 0);
			_tween.from = transform.localPosition;
			_tween.to = Vector3.zero;	
			break;
		case eDir.ENABLE_TO_RIGHT:
			transform.localPosition = new Vector3(-720, 0, 0);
			_tween.from = transform.localPosition;
			_tween.to = Vector3.zero;
			break;
		case eDir.DISABLE_TO_DOWN:
			transform.localPosition = Vector3.zero;
			_tween.from = transform.localPosition;
			_tween.to = new Vector3(0, -1280, 0);
			break;
		case eDir.DISABLE_TO_LEFT:
			transform.localPosition = Vector3.zero;
			_tween.from = transform.localPosition;
			_tween.to = new Vector3(-720, 0, 0);
			break;
		case eDir.DISABLE_TO_RIGHT:
			transform.localPosition = Vector3.zero;
			_tween.from = transform.localPosition;
			_tween.to = new Vector3(720, 0, 0);
			break;
		}

		// Resetting first makes the tween replay from the new from value even if it already
		// finished once.
		_tween.ResetToBeginning ();
		_tween.PlayForward ();
	}
	
	public void PlayDisable()
	{
		_isDisable = true;
		PlayTween();		
	}
	
	private void UpdateCantMove(eCantMoveState eCantMoveState)
	{
		Vector3 newVel;
		// PLAY_LEFT uses an offset of +50 on x, and any other state uses -50.
		if (eCantMoveState == eCantMoveState.PLAY_LEFT) {
			newVel = _moveVel;
		} else {
			newVel = _moveVel2;
		}
		
		_timer += Time.deltaTime;
		if (_timer < _moveTime) {
			float mult = _timer/_moveTime;
			transform.localPosition = EaseCurve.EasingFunction(Vector3.zero, newVel, mult, EaseCurve.EaseType.easeInOutQuad);
		} else if (_timer < (_moveTime*2)) {
			// In this second phase mult runs from 0.5 to 1; for example, _timer 0.15 gives 0.75.
			float mult = ((_timer/_moveTime)/2);
			transform.localPosition = EaseCurve.EasingFunction(newVel, Vector3.zero, mult, EaseCurve.EaseType.easeInOutQuad);
		} else {
			transform.localPosition = Vector3.zero;
			PopupManager.GetInstance ().ClosePopupLoading ();
			_cantMoveState = eCantMoveState.NONE;
		}
	}

    void Update()
    {
        switch (_cantMoveState)
        {
            case eCantMoveState.PLAY_LEFT:
            case eCantMoveState.PLAY_RIGHT:
                UpdateCantMove(_cantMoveState);
                break;
        }
    }
    
    public void PlayCantMoveLeft()
    {
        // Ignored while any popup is open or while a shake is already running, so repeated calls
        // do not stack.
        if (PopupManager.GetInstance().IsOpenedPopup())
        {
            return;
        }
        
        if (_cantMoveState == eCantMoveState.NONE)
        {
            PopupManager.GetInstance().OpenLoading(null);
            _cantMoveState = eCantMoveState.PLAY_LEFT;
            _timer = 0;
        }
    }
    
    public void PlayCantMoveRight()
    {
        if (PopupManager.GetInstance().IsOpenedPopup())
        {
            return;
        }
        
        if (_cantMoveState == eCantMoveState.NONE)
        {
            PopupManager.GetInstance().OpenLoading(null);
            _cantMoveState = eCantMoveState.PLAY_RIGHT;
            _timer = 0;
        }
    }

    public void OnFinish_Tween()
    {
        if (_isDisable == true)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            PopupManager.GetInstance().ClosePopupLoading();
        }
    }

	
}
