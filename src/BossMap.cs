/*
 * Lets a two-finger pinch scale the boss map and passes stage-icon clicks on to BossMapManager.
 * Start collects the UIDragObject of the manager's object and of each direct child whose name
 * begins with "Stage" before an underscore, and sets them to momentum-and-spring dragging. While
 * two touches are down, Update turns those drags off and resizes this object's local scale from
 * the change in finger distance. Once no touches remain, the drags are turned back on.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossMap : MonoBehaviour
{
	/// <summary>
	/// Drag components that are switched off during a pinch so one-finger dragging does not fight
	/// the scaling; filled once in Start.
	/// </summary>
	List<UIDragObject> dragObjects = new List<UIDragObject>();

	void Start()
	{
		UIDragObject dragObj = SingletonMonoBehaviour<BossMapManager>.Instance.gameObject.GetComponent<UIDragObject>();
		if(dragObj != null)
		{
			dragObj.dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
			dragObjects.Add (dragObj);
		}

		foreach(Transform child in transform)
		{
			// A child named "Stage_3" splits into "Stage" and "3"; only the first part is checked
			// here.
			string[] splited = child.name.Split('_');
			if(splited[0].Equals("Stage") == true)
			{
				dragObj = child.gameObject.GetComponent<UIDragObject>();
				if(dragObj != null)
				{
					dragObj.dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
					dragObjects.Add (dragObj);
				}
			}
		}
	}

	float maxScale = 35f;
	float minScaleW = 0.5f;
	float maxScaleW = 1f;
	float minScaleH = 0.5f;
	float maxScaleH = 1f;
	/// <summary>
	/// Multiplies Screen.width to give the divisor that turns pixel distances into fractions of
	/// screen width.
	/// </summary>
	float dpiRatio = 1f;
	float curScale;
	float firstLength;
	UnityEngine.Vector3 worldPos;
	UnityEngine.Vector3 localPosition;
	Vector2[] firstPos = new Vector2[2];

	void Update()
	{
		UpdatePinchProcess();
	}

	void SetDragObjectEnable(bool bEnable)
	{
		for(int i=0; i<dragObjects.Count; i++)
			dragObjects[i].enabled = bEnable;
	}

	bool UpdatePinchProcess()
	{
		// 핀치가 되었을 때
		if(Input.touchCount != 2)
		{
			// With one touch the drags stay as they are; only a full release re-enables them.
			if(Input.touchCount == 0)
				SetDragObjectEnable(true);

			return false;
		}

		// 터치 중일 때
		float dpiScale = UnityEngine.Screen.width * dpiRatio;
		// When either finger has just landed, the baseline distance is recorded as a fraction of
		// screen width, e.g. 540 px apart on a 1080 px screen gives 0.5.
		if(Input.touches[0].phase == TouchPhase.Began || Input.touches[1].phase == TouchPhase.Began)
		{
			SetDragObjectEnable(false);
			firstPos[0] = Input.touches[0].position;
			firstPos[1] = Input.touches[1].position;
			firstLength = (firstPos[0] - firstPos[1]).magnitude / dpiScale;
	 
			localPosition = transform.localPosition / transform.localScale.x;

			worldPos = (firstPos[0] + firstPos[1])/2.0f;
		}

		if(Input.touches[0].phase == TouchPhase.Moved || Input.touches[1].phase == TouchPhase.Moved)
		{
			// 이동중일 때
			firstPos[0] = Input.touches[0].position;
			firstPos[1] = Input.touches[1].position;
			float curLength = (firstPos[0] - firstPos[1]).magnitude / dpiScale;
	 
			// Scale grows by the change in normalized distance times the allowed range: spreading
			// from 0.5 to 0.6 adds 0.1 × 0.5 = 0.05 to each axis.
			float scaleW = (curLength - firstLength) * (maxScaleW - minScaleW);
			float scaleH = (curLength - firstLength) * (maxScaleH - minScaleH);
	 
			Vector3 scale = transform.localScale;
			scale.x += scaleW;
			scale.y += scaleH;
			transform.localScale = scale;

			// Storing the new distance makes each frame apply only its own delta.
			firstLength = curLength;
	 
			// 최대, 그리고 최소값을 제한
			if(scale.x < minScaleW)
				scale.x = minScaleW;
			if(scale.x > maxScaleW)
				scale.x = maxScaleW;
			if(scale.y < minScaleH)
				scale.y = minScaleH;
			if(scale.y > maxScaleH)
				scale.y = maxScaleH;
	 
			// The value written last keeps each axis between 0.5 and 1.
			transform.localScale = scale;
		}
		return true;
	}

	/// <summary>
	/// Ignores icons whose Lock child is active. The stage index comes from the last underscore
	/// part of the clicked object's name and the map index from its parent's, so "Map_2" over
	/// "Stage_5" gives map 2, stage 5. Vigilante takes precedence over Open or Clear, and an icon
	/// with none of these active does nothing.
	/// </summary>
	public void OnClick_StageIcon(GameObject _gameObject)
	{
		if(Util.FindChildObject(_gameObject, "Lock")
		   .activeSelf)
		{
			return;
		}

		// Get Stage Index
		string[] strArr = _gameObject.name.Split('_');
		int stageIndex = int.Parse(strArr[strArr.Length - 1]);
		
		// Get Map Index
		strArr = _gameObject.transform.parent.name.Split('_');
		int mapIndex = int.Parse(strArr[strArr.Length - 1]);
		
		// Arrived at Vigilante Corps
		if( Util.FindChildObject(_gameObject, "Vigilante")
			.activeSelf )
		{
			SingletonMonoBehaviour<BossMapManager>.Instance.OnClick_StageIcon(mapIndex, stageIndex, true);
		}
		
		// Arrived at Normal Stage
		else if( Util.FindChildObject(_gameObject, "Open")
			.activeSelf ||
		        Util.FindChildObject(_gameObject, "Clear")
		        .activeSelf )
		{
			SingletonMonoBehaviour<BossMapManager>.Instance.OnClick_StageIcon(mapIndex, stageIndex, false);
		}
	}
}
