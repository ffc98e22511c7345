/*
 * Builds and shows one boss map at a time. It picks a starting map and stage from the player's
 * progress, instantiates the map's background prefab, places a stage icon under each numbered
 * child, sets each icon's state and centres the view on one stage. A stage's state comes from the
 * design tables plus the user's clear flags and vigilante list. The arrow handlers and
 * LoadCurrentMap reload through LoadMap, which destroys the previous grid first; OnDisable frees
 * it too. Icon clicks check for a main deck, set match type, card level and nextPlaceId in Global,
 * then open the stage info popup.
 */
using UnityEngine;
using design;
using System.Collections.Generic;

public class BossMapManager : SingletonMonoBehaviour<BossMapManager>
{
	/// <summary>
	/// Lock hides a stage, Open and Clear are playable, and Vigilante marks a non-locked stage that
	/// has an entry in the vigilante list.
	/// </summary>
	private enum EStageState
	{
		Lock,
		Open,
		Clear,
		Vigilante
	}

	/// <summary>
	/// Map and stage chosen in OnAwake, both 1-based. LoadMap focuses curStageIndex only when it
	/// loads this same map.
	/// </summary>
	private int  curMapIndex;
	private int  curStageIndex;
	public int   defMapIndex = 1;
	public int   defStageIndex = 1;

	private GameObject goMapGrid;
	private GameObject goLeftArrow;
	private GameObject goRightArrow;
	private GameObject goMapTitle;
	private UILabel ulbMapTitle;

	private int maxMapCount;

	/// <summary>
	/// Backed by maxMapCount, this is the 1-based index of the map currently loaded. LoadMap sets
	/// it, and the arrows and Update read it. It is kept apart from curMapIndex.
	/// </summary>
	public int CurMapIndex
	{
		get{ return maxMapCount; }
		set{ maxMapCount = value; }
	}

	public int Current { get{ return CurMapIndex; } }

	public int MaxMapIndex
	{
		// Number of rows in the map design table, used as the highest index the right arrow can
		// reach.
		get{ return Singleton<DesignTable>.Instance.Tables.Map.List.Count; }
	}
	
	public void SetCurMapInfo(int mapIndex, int stageIndex)
	{
		curMapIndex = mapIndex;
		curStageIndex = stageIndex;
	}
	
	/// <summary>
	/// Runs FindObject first because Update and LoadMap use the arrows. If nextPlaceId is set, it
	/// finds the map whose id equals that stage's group_id and returns once it is found. Without
	/// nextPlaceId or a matching map, it falls back to the last reached map and its next stage.
	/// </summary>
	protected override void OnAwake()
	{
		FindObject();

		if(Singleton<Global>.Instance.nextPlaceId != 0)
		{
			for(int i=0; i<Singleton<DesignTable>.Instance.Tables.Map.List.Count; i++)
			{
				if(Singleton<DesignTable>.Instance.Tables.Stage.Dict[Singleton<Global>.Instance.nextPlaceId].group_id 
					== Singleton<DesignTable>.Instance.Tables.Map.List[i].id)
				{
					// If the match is the last reached map, its next unplayed stage is targeted;
					// any other map starts at stage 1. Example: 3 maps reached and a match at row
					// i = 2 gives map 3 and its next stage.
					if(GetLastMapIndex() == i + 1)
					{
						SetCurMapInfo(GetLastMapIndex(), GetNextStageIndex());
						CurMapIndex = curMapIndex;
					}
					else
					{
						SetCurMapInfo(i + 1, 1);
						CurMapIndex = curMapIndex;
					}
					return;
				}
			}

		}

		SetCurMapInfo(GetLastMapIndex(), GetNextStageIndex());
		CurMapIndex = curMapIndex;
	}

	/// <summary>
	/// Rebuilds the map every time the object is enabled, pairing with Free in OnDisable.
	/// </summary>
	void OnEnable()
	{
		// Load Map
		LoadMap(CurMapIndex);
	}
	
	private void FindObject()
	{
		if(goLeftArrow == null)
			goLeftArrow = Util.FindChildObject(this.gameObject, "LeftArrow");

		if(goRightArrow == null)
			goRightArrow = Util.FindChildObject(this.gameObject, "RightArrow");

		if(goMapTitle == null)
		{
			goMapTitle = Util.FindChildObject(this.gameObject, "MapSubject");
			// Expects MapSubject to have a Label_MapSubject child that carries a UILabel.
			ulbMapTitle = Util.FindChildObject(goMapTitle, "Label_MapSubject").GetComponent<UILabel>();
		}
	}
	
	/// <summary>
	/// Each frame, hides the left arrow on map 1 and the right arrow on the last map. Until the TCG
	/// tutorial has been played, the right arrow stays hidden.
	/// </summary>
	void Update()
	{
		if(CurMapIndex == 1)
		{
			if(goLeftArrow.activeSelf)
				goLeftArrow.SetActive(false);
		}
		else
		{
			if(!goLeftArrow.activeSelf)
				goLeftArrow.SetActive(true);
		}

		if( Singleton<Option>.Instance.m_isPlayedTutorialTCG == true )
		{
			if(CurMapIndex == MaxMapIndex)
			{
				if(goRightArrow.activeSelf)
					goRightArrow.SetActive(false);
			}
			else
			{
				if(!goRightArrow.activeSelf)
					goRightArrow.SetActive(true);
			}
		}
		else
		{
			if(goRightArrow.activeSelf)
				goRightArrow.SetActive(false);

			if(goRightArrow.activeSelf)
				goRightArrow.SetActive(false);
		}
	}
	
	void OnDisable()
	{
		// Destroy GameObject
		Free();
	}

	private void Free()
	{
		if(goMapGrid != null)
		{
			Destroy(goMapGrid);
			goMapGrid = null;
		}
	}

	/// <summary>
	/// The reached map is the count of entries in the user's map list, with 1 as the floor when the
	/// list is empty.
	/// </summary>
	private int GetLastMapIndex()
	{
		// 제일 앞의 Index를 표시한다.
		if(Singleton<Global>.Instance.userMapInfo.mapList.Count == 0)
		{
			return 1;
		}

		return Singleton<Global>.Instance.userMapInfo.mapList.Count;
	}
	
	/// <summary>
	/// Returns the 1-based position of the last only-cleared stage in the reached map's group, or 0
	/// if none is. Later flags win, so flags on stages 1 and 3 give 3.
	/// </summary>
	private int GetLastClearOnlyIndex()
	{
		tbl_map mapInfo = Singleton<DesignTable>.Instance.Tables.Map.List[GetLastMapIndex() - 1];
		List<tbl_stage> stageInfoList = Singleton<DesignTable>.Instance.Tables.Stage.GroupDict[mapInfo.id];

		int index = 0;
		for(int i=0; i<stageInfoList.Count; i++)
		{
			if(IsOnlyClear(stageInfoList[i].id) == true)
			{
				index = i + 1;
			}
		}
		return index;
	}

	private int GetNextStageIndex()
	{
		tbl_map mapInfo = Singleton<DesignTable>.Instance.Tables.Map.List[GetLastMapIndex() - 1];
		List<tbl_stage> stageInfoList = Singleton<DesignTable>.Instance.Tables.Stage.GroupDict[mapInfo.id];
		
		// Next stage is one past that, capped at the group size: with 5 stages all cleared it
		// stays 5.
		int index = GetLastClearOnlyIndex() + 1;

		if(index > stageInfoList.Count)
			index = stageInfoList.Count;

		return index;
	}

	/// <summary>
	/// Linear search of the user's stage records; a stage with no record counts as not cleared.
	/// </summary>
	public bool IsOnlyClear( uint stageId )
	{
		for(int i=0; i<Singleton<Global>.Instance.userStageInfo.stageList.Count; i++)
		{
			if(Singleton<Global>.Instance.userStageInfo.stageList[i].stage_id == stageId)
			{
				return Util.ByteToBool(Singleton<Global>.Instance.userStageInfo.stageList[i].is_only_clear);
            }
		}
		return false;
	}

	/// <summary>
	/// Same lookup as IsOnlyClear, but reading is_clear.
	/// </summary>
	private bool IsStageClear( uint stageId )
	{
		for(int i=0; i<Singleton<Global>.Instance.userStageInfo.stageList.Count; i++)
		{
			if(Singleton<Global>.Instance.userStageInfo.stageList[i].stage_id == stageId)
			{
				return Util.ByteToBool(Singleton<Global>.Instance.userStageInfo.stageList[i].is_clear);
			}
		}
		return false;
	}

	private Common.EStageType GetStageType( uint stageId )
	{
		return (Common.EStageType)Singleton<DesignTable>.Instance.Tables.Stage.Dict[stageId].stage_type;
	}

	/// <summary>
	/// Searches the whole stage table, not one map's group, so "previous stage" means the preceding
	/// table row. The first row is Clear or Open. Any other row is Clear if cleared, Open if the
	/// row before it is only-cleared, and Lock otherwise. A stage absent from the table stays Lock.
	/// A non-locked stage with a vigilante entry becomes Vigilante.
	/// </summary>
	private EStageState GetStageState(uint stageId)
	{
		EStageState resState = EStageState.Lock;

		List<tbl_stage> stageInfoList = Singleton<DesignTable>.Instance.Tables.Stage.List;
		for(int i=0; i<stageInfoList.Count; i++)
		{
			if(stageInfoList[i].id == stageId)
			{
				if(i == 0)
				{
					if(IsStageClear(stageInfoList[i].id) == true)
					{
						resState = EStageState.Clear;
					}
					else
					{
						resState = EStageState.Open;
					}
					break;
				}
				else
				{
					if(IsStageClear(stageInfoList[i].id) == true)
					{
						resState = EStageState.Clear;
					}
					else if(IsOnlyClear(stageInfoList[i - 1].id) == true)
					{
						resState = EStageState.Open;
					}
					else
					{
						resState = EStageState.Lock;
					}
					break;
				}
			}
		}

		if(resState != EStageState.Lock)
		{
			for(int i=0; i<Singleton<Global>.Instance.vigilanteList.Count; i++)
			{
				if(Singleton<Global>.Instance.vigilanteList[i].stage_id == stageId)
				{
					resState = EStageState.Vigilante;
					break;
				}
			}
		}

		return resState;
	}
	
	/// <summary>
	/// Free runs first so the old grid is destroyed before a new one takes goMapGrid.
	/// </summary>
	private void LoadMap(int mapIndex)
	{
		Free();
		
		CurMapIndex = mapIndex;
		
		int targetStageIndex = 1;
		// Only when reloading the map picked in OnAwake is the remembered stage focused; any other
		// map starts at stage 1.
		if(CurMapIndex == curMapIndex)
			targetStageIndex = curStageIndex;

		// Map indexes are 1-based, hence the -1 into the table list.
		tbl_map mapInfo = Singleton<DesignTable>.Instance.Tables.Map.List[CurMapIndex - 1];

		// Load SoundBGM
		DontDestroy<SoundBGMManager>.Instance.PlayFromID( mapInfo.sound_id, 1.0f );

		// 스테이지 정보
		List<tbl_stage> stageInfoList = Singleton<DesignTable>.Instance.Tables.Stage.GroupDict[mapInfo.id];
		
		// Load Background prefab
		GameObject originalObj = (GameObject)AssetBundles.Data.Load("Art_BossUI/" + mapInfo.background_image);
		
		// Instantiate Background
		goMapGrid = (GameObject)Instantiate(originalObj);
		goMapGrid.transform.parent = this.transform;
		goMapGrid.name = originalObj.name;
		
		// Set Drag Information
		this.GetComponent<UIDragObject>().target = goMapGrid.transform;
		// This object's drag and both arrows' drags now move the new grid and are bounded by its
		// widget.
		this.GetComponent<UIDragObject>().panelRegion = goMapGrid.GetComponent<UIWidget>();

		// Set Left, Right Arrow
		goLeftArrow.GetComponent<UIDragObject>().target = goMapGrid.transform;
		goLeftArrow.GetComponent<UIDragObject>().panelRegion = goMapGrid.GetComponent<UIWidget>();
		
		goRightArrow.GetComponent<UIDragObject>().target = goMapGrid.transform;
		goRightArrow.GetComponent<UIDragObject>().panelRegion = goMapGrid.GetComponent<UIWidget>();

		// Get Arrows
		GameObject goMapArrows = Util.FindChildObject(goMapGrid, "Arrows");
		// Arrow children are named by number. Arrow N is hidden when stageInfoList[N], the stage
		// after it, is locked, so arrow 2 leads into the third stage.
		foreach(Transform arrow in goMapArrows.transform)
		{
			int arrowIndex = int.Parse(arrow.name);
			if(arrowIndex < stageInfoList.Count)
			{
				EStageState state = GetStageState(stageInfoList[arrowIndex].id);
				if(state == EStageState.Lock)
				{
					arrow.gameObject.SetActive(false);
				}
			}
		}
		
		// Load StageIcon prefab
		GameObject original = (GameObject)Resources.Load("UI/Prefabs/Menu/BossMapStageIcon");
		
		// Initialize StageIcon
		
		foreach(Transform child in goMapGrid.transform)
		{
			// Children without an underscore, such as Arrows, are skipped. A child named "Stage_4"
			// gets an icon for the fourth stage of the group.
			string[] strArr = (child.name).Split('_');
			if(strArr.Length == 1)
			{
				continue;
			}
				
			// Instantiate StageIcon
			GameObject goStageIcon = (GameObject)Instantiate(original);
			goStageIcon.transform.parent = child;
			Util.InitTransform(goStageIcon.transform);
			
			// Get Status
			int stageIndex = int.Parse(strArr[1]);
			EStageState stageState = GetStageState(stageInfoList[stageIndex - 1].id);
			Common.EStageType stageType = GetStageType(stageInfoList[stageIndex - 1].id);
			
			// Set Status
			GameObject goOn = null;
			switch(stageState)
			{
			case EStageState.Lock:
				goOn = Util.FindChildObject(goStageIcon, "Lock");
				goOn.SetActive(true);
				break;
			case EStageState.Open:
				goOn = Util.FindChildObject(goStageIcon, "Open");
				goOn.SetActive(true);
				GameObject goOpenFx = Util.FindChildObject(goOn, "OpenFx");
                // The reveal effect plays only on a map whose user entry has clear_count 0, and
                // only once per stage. The stage id is stored in m_lastStageId and saved, so later
                // loads skip it. The arrow leading into the stage, numbered stageIndex-1, then
                // gets BossMapLineTween to fade in.
                if(SingletonMonoBehaviour<BossMapManager>.Instance.CurMapIndex - 1 < Singleton<Global>.Instance.userMapInfo.mapList.Count)
                {
                    uint clear_count = Singleton<Global>.Instance.userMapInfo.mapList[SingletonMonoBehaviour<BossMapManager>.Instance.CurMapIndex - 1].clear_count;
                    if(clear_count == 0
                        && Singleton<Option>.Instance.m_lastStageId != (int)stageInfoList[stageIndex - 1].id)
                    {
                        Singleton<Option>.Instance.m_lastStageId = (int)stageInfoList[stageIndex - 1].id;
                        Singleton<Option>.Instance.Save();

                        goOpenFx.SetActive(true);
                        GameObject goLine = Util.FindChildObject(goMapArrows, (stageIndex - 1).ToString());
                        if(goLine != null)
                        {
                            goLine.AddComponent<BossMapLineTween>();
                        }
                    }
                }
				break;
			case EStageState.Clear:
				goOn = Util.FindChildObject(goStageIcon, "Clear");
				goOn.SetActive(true);
				break;
			case EStageState.Vigilante:
				goOn = Util.FindChildObject(goStageIcon, "Vigilante");
				goOn.SetActive(true);
				break;
			}
			
			// Set Stage Type
			if(stageState != EStageState.Vigilante)
			{
				// Vigilante icons get no boss marker; other states show BossIcon or ActBossIcon
				// inside the active state child.
				if(stageType == Common.EStageType.Boss)
					Util.FindChildObject( goOn, "BossIcon" ).SetActive( true );
				else if(stageType == Common.EStageType.Mapp_Boss)
					Util.FindChildObject( goOn, "ActBossIcon" ).SetActive( true );
			}
			
			// Set Portrait
			GameObject goPortrait = Util.FindChildObject(goOn, "Portrait");
			if(goPortrait != null)
			{
				design.tbl_card cardInfo = Singleton<DesignTable>.Instance.Tables.Card.Dict[stageInfoList[stageIndex - 1].leader_card_id];
				UITexture texPortrait = goPortrait.GetComponent<UITexture>();
				// Falls back to a fixed portrait when the leader card's texture does not load.
				Texture tex = (Texture)AssetBundles.Data.Load("Art_Portrait_JR/" + cardInfo.card_prefab);
				if(tex == null)
				{
					tex = (Texture)AssetBundles.Data.Load("Art_Portrait_JR/test_c");
				}
				texPortrait.mainTexture = tex;
			}
			
			// Set Drag Information
			UIDragObject dragObject = child.GetComponent<UIDragObject>();
			if(dragObject != null)
			{
				dragObject.target = goMapGrid.transform;
				dragObject.panelRegion = goMapGrid.GetComponent<UIWidget>();
			}
		}

		// Focus runs last, once the grid and its children exist.
		SetFocusStage(targetStageIndex);
	}

	public void PlayMapSubject()
	{
		tbl_map mapInfo = Singleton<DesignTable>.Instance.Tables.Map.List[CurMapIndex - 1];

		ulbMapTitle.text = Singleton<DesignText>.Instance.GetText(mapInfo.name);

		// Turning it off and then on restarts the title display on each call;
		// OnFinish_TweenMapSubject hides it again.
		goMapTitle.SetActive(false);
		goMapTitle.SetActive(true);
	}

	public void OnFinish_TweenMapSubject()
	{
		goMapTitle.SetActive(false);
	}

	/// <summary>
	/// Shifts the grid so the chosen Stage_N child sits at the panel origin, then clamps so the
	/// grid edges stay inside the clip region. Example: a 2000-wide grid in an 800-wide clip gives
	/// x = 600, so the grid's x is held to -600..600. The vertical limits are also shifted by the
	/// clip offset.
	/// </summary>
	private void SetFocusStage(int stageIndex)
	{
		GameObject goStage = Util.FindChildObject(goMapGrid, "Stage_" + stageIndex);
		goMapGrid.transform.localPosition -= goStage.transform.localPosition;

		UIPanel panel = this.GetComponent<UIPanel>();
		UIWidget widget = goMapGrid.GetComponent<UIWidget>();

		float x = (widget.width - panel.baseClipRegion.z)/2f;
		float y = (widget.height - panel.baseClipRegion.w)/2f;
		UnityEngine.Vector3 targetPos = goMapGrid.transform.localPosition;
		if(targetPos.x < -x)
			targetPos.x = -x;
		if(targetPos.x > x)
			targetPos.x = x;
		if(targetPos.y < -y + panel.clipOffset.y)
			targetPos.y = -y + panel.clipOffset.y;
		if(targetPos.y > y + panel.clipOffset.y)
			targetPos.y = y + panel.clipOffset.y;
		goMapGrid.transform.localPosition = targetPos;
	}

	/// <summary>
	/// Loads the previous map, replays its title and fades in; nothing happens on map 1.
	/// </summary>
	public void OnClick_LeftArrow()
	{
		if(CurMapIndex > 1)
		{
			LoadMap(CurMapIndex - 1);
			PlayMapSubject();
			DontDestroy<PopupManager>.Instance.OpenFadeIn();
		}
	}

	/// <summary>
	/// Same as the left arrow, but moves forward and stops at MaxMapIndex.
	/// </summary>
	public void OnClick_RightArrow()
	{
		if(CurMapIndex < MaxMapIndex)
		{
			LoadMap(CurMapIndex + 1);
			PlayMapSubject();
			DontDestroy<PopupManager>.Instance.OpenFadeIn();
		}
	}

	public void LoadCurrentMap()
	{
		// Returns to the map chosen in OnAwake, which also restores focus on its stored stage.
		LoadMap(curMapIndex);
		PlayMapSubject();
		DontDestroy<PopupManager>.Instance.OpenFadeIn();
	}

	public void OnClick_StageIcon(int mapIndex, int stageIndex, bool bVigilante)
	{
		Util.Log("mapIndex:" + mapIndex + ", stageIndex:" + stageIndex);

		// A main deck id of 0 stops entry and opens a popup whose callback is
		// MenuBottomUI.OnClick_DirectDeck.
		if( Singleton<CardDeckManager>.Instance.GetMainDeckId() == 0 )
		{
			MenuBottomUI menuBottomUI = Util.FindChildObject(UnityEngine.GameObject.Find("UI Root"), "Panel_BottomUI").GetComponent<MenuBottomUI>();
			DontDestroy<PopupManager>.Instance.OpenPopupDefault( 149u, 161u, menuBottomUI.OnClick_DirectDeck );

			return;
		}

		tbl_map mapInfo = Singleton<DesignTable>.Instance.Tables.Map.List[mapIndex - 1];
		List<tbl_stage> stageInfoList = Singleton<DesignTable>.Instance.Tables.Stage.GroupDict[mapInfo.id];
		tbl_stage stageInfo = stageInfoList[stageIndex - 1];

		// 지목 수배단 설정
		if(bVigilante == true)
		{
			// The id of the matching vigilante entry is stored; if none matches, vigilanteId keeps
			// its previous value.
			Singleton<Global>.Instance.matchType = Client.Enum.eMatchType.Vigilante_Corps;
			for(int i=0; i<Singleton<Global>.Instance.vigilanteList.Count; i++)
			{
				if(Singleton<Global>.Instance.vigilanteList[i].stage_id == stageInfo.id)
				{
					Singleton<Global>.Instance.vigilanteId = Singleton<Global>.Instance.vigilanteList[i].id;
					break;
				}
			}
		}
		else
		{
			// 스토리 매치
			Singleton<Global>.Instance.matchType = Client.Enum.eMatchType.Story;
		}

		// 맵의 시작 카드 레벨 설정
		Singleton<Global>.Instance.level = stageInfo.start_card_level;
		// Card level is the stage's start_card_level, plus the map's clear_count when the user has
		// an entry for that map: start level 3 with 2 clears gives 5.
		if(Singleton<Global>.Instance.userMapInfo.mapList.Count > mapIndex - 1)
		{
			Singleton<Global>.Instance.level = Singleton<Global>.Instance.userMapInfo.mapList[mapIndex - 1].clear_count + stageInfo.start_card_level;
		}
		// OnAwake reads nextPlaceId to reopen this map later.
		Singleton<Global>.Instance.nextPlaceId = stageInfo.id;

		DontDestroy<PopupManager>.Instance.OpenStageInfo(Singleton<Global>.Instance.nextPlaceId, Singleton<Global>.Instance.level);
	}
}
