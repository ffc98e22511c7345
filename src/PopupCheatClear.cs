/*
 * Cheat popup that clears a run of stages by sending enter and complete requests one after
 * another. OnClick_Clear reads a 1-based map index, a 1-based start stage and a count. Each
 * completion response advances the counter and calls ClearStage again, until either the count or
 * the map's stage list is exhausted, and then AdventureMenu is loaded.
 */
using System.Collections.Generic;
using design;
using UnityEngine;

public class PopupCheatClear : MonoBehaviour
{
    public UIInput cheatMapId;
    public UIInput cheatStageNo;
    public UIInput cheatCount;

    private int _CheatStageNo;
    private int _CheatStageCount;
    private int _CheatCount;

    private List<tbl_stage> _TblBattleStageList;

    public void OnClick_Clear()
    {
        // int.Parse throws on empty or non-numeric input, so all three fields must hold numbers.
        int mapId = int.Parse(cheatMapId.value);
        _CheatStageNo = int.Parse(cheatStageNo.value) - 1;
        _CheatCount = int.Parse(cheatCount.value);
        _CheatStageCount = 0;

        var adventureMap = DesignTable.Instance.LoadedObjects.map.rows[mapId-1];
        _TblBattleStageList = DesignTable.Instance.LoadedObjects.stage.byGroup[adventureMap.id];
        ClearStage();
    }

    private void ClearStage()
    {
        // For example, start stage 3 (index 2) with count 2 on a 10-stage map sends indices 2 and
        // 3, after which _CheatStageCount reaches 2 and the scene loads. A count of 0 loads it
        // immediately.
        if ((_CheatStageNo + _CheatStageCount) >= _TblBattleStageList.Count || _CheatStageCount >= _CheatCount)
        {
            StateManager.Instance.LoadLevel("AdventureMenu", StateManager.eState.TALMERIA_CI);
        }
        else
        {
            SendPacket.Instance.ReqEnterStage(_TblBattleStageList[_CheatStageNo + _CheatStageCount].id,
                OnResEnterStage);
        }
    }

    private bool OnResEnterStage(object msg)
    {
        // Response contents are not inspected; each step only chains to the next request.
        SendPacket.Instance.ReqCompleteStage(_TblBattleStageList[_CheatStageNo + _CheatStageCount].id, true, OnResCompleteStage);
        return true;
    }

    private bool OnResCompleteStage(object msg)
    {
        _CheatStageCount++;
        ClearStage();

        return true;
    }

    public void OnClick_Close()
    {
        PopupManager.Instance.ClosePopup();
    }
}
