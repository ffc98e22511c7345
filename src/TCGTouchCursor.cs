/*
 * Draws the drag arrow. On press, a cursor object is cloned from an asset loaded at Start and
 * placed one unit in front of the main camera under the pointer. While held, it follows the
 * pointer and is turned to point from the start point toward the pointer. On release, or whenever
 * play is not in the PLAY state, it is destroyed and the start is reset. TCGTouch sets the start
 * through SetStartPosition when a press lands on a card.
 */
using UnityEngine;

public class TCGTouchCursor : MonoBehaviour {

	/// <summary>
	/// カーソルオブジェクト
	/// </summary>
	GameObject m_cursorObject;
	
	/// <summary>
	/// 描画用オブジェクト
	/// </summary>
	GameObject m_drawObject;
	
	/// <summary>
	/// Set only by SetStartPosition; while it is false the cursor is moved but not turned, as
	/// happens after a press off any card.
	/// </summary>
	bool m_drawFlag = false;
	public Vector2 m_vec2Start = new Vector2();
	Vector2 m_vec2End = new Vector2();
	
	
	//--------------------------------------------------------------------------
	// メインループ
	//--------------------------------------------------------------------------
	void Start()
	{
		LoadAssetBundle();
	}
	
	void LoadAssetBundle()
	{
		m_cursorObject = AssetBundles.Data.Load("Art_Effects/touchcursor") as GameObject;
	}
	
	void Update()
	{
		if( TCGManager.Instance.state == TCGManager.eState.PLAY )
		{
			if( !TCGManager.Instance.bEndPlay )
			{
				if( Input.GetButtonDown("Fire1") )
				{
					Vector3 _vObjectPos = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.0f) );
					m_drawObject = Instantiate(m_cursorObject, _vObjectPos, Quaternion.identity ) as GameObject;
				}
			}
			
			if( Input.GetButton("Fire1") )
			{
				Vector3 _vObjectPos = Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.0f) );
				
				if( m_drawObject != null )
				{
					SetEndPosition(Input.mousePosition);
					SetTransformAngle(m_drawObject, GetPointToPointAngle());
					m_drawObject.transform.position = _vObjectPos;
				}
			}
			
			// Release destroys the cursor even after play has ended; only creating one on press
			// checks bEndPlay.
			if( Input.GetButtonUp("Fire1") )
			{
				if( m_drawObject != null )
				{
					Destroy(m_drawObject);
					m_drawObject = null;
					InitTransform();
				}
			}
		}
		else
		{
			if( m_drawObject != null )
			{
				Destroy(m_drawObject);
				m_drawObject = null;
				InitTransform();
			}
		}
	}
	
	//--------------------------------------------------------------------------
	// UI Rootに追加されたオブジェクトのローカル座標はスクリーン座標と一致しないため、
	// スクリーン座標を変換してローカス座標に設定する
	// もしNGUIを使用している場合、変換を行なわないと正しく座標が設定されない
	//--------------------------------------------------------------------------
	public void SetStartPosition(GameObject obj)
	{
		if( obj != null )
		{
			Camera cam = NGUITools.FindCameraForLayer(obj.layer);
			// The card's screen point from its NGUI camera is kept in screen pixels,
			// so the start is in the same space as m_vec2End.
			Vector2 _screenPos = new Vector2(cam.WorldToScreenPoint(obj.transform.position).x, cam.WorldToScreenPoint(obj.transform.position).y);
			
			m_drawFlag = true;
			m_vec2Start.x = _screenPos.x;
			m_vec2Start.y = _screenPos.y;
		}
	}
	
	//--------------------------------------------------------------------------
	// 終点座標を設定
	//--------------------------------------------------------------------------
	void SetEndPosition(Vector3 pos)
	{
		m_vec2End.x = pos.x;
		m_vec2End.y = pos.y;
	}
	
	//--------------------------------------------------------------------------
	// 2点間の角度を算出する
	//--------------------------------------------------------------------------
	float GetPointToPointAngle()
	{
		float _angle = 0;
		
		float _deltaX;
		float _deltaY;
		
		// ２点間の座標の差を求める
		_deltaX = m_vec2End.x - m_vec2Start.x;
		_deltaY = m_vec2End.y - m_vec2Start.y;
		
		// ２点間の座標の差からラジアンを求め、Degreeに換算
		_angle = Mathf.Atan2( _deltaX, _deltaY ) * Mathf.Rad2Deg;
	
		return _angle;
	}
	
	//--------------------------------------------------------------------------
	// 角度を設定
	//--------------------------------------------------------------------------
	void SetTransformAngle(GameObject RotatingObj, float goalAngle)
	{
		if( m_drawFlag == true )
		{
			RotatingObj.transform.eulerAngles = Vector3.zero;
			// Euler angles are zeroed first so the turn is absolute, not added to the previous
			// frame's.
			RotatingObj.transform.Rotate(0, 0, -goalAngle);
		}
	}
	
	//--------------------------------------------------------------------------
	// 変数の初期化
	//--------------------------------------------------------------------------
	void InitTransform()
	{
		m_drawFlag = false;
		
		m_vec2Start = Vector2.zero;
	}
}
