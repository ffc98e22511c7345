/*
 * Shows stage details before a battle and starts it. Start reads the stage id and challenge count
 * from Global, looks up the stage, leader card and map rows, fills the labels and portrait, and
 * shows the story or corps header by match type. The start button checks AP, then sends an
 * enter-stage or start-battle request. The response handler stores the reply in Global, clears the
 * card table and loads the next scene. m_isReqStartBattle blocks more requests once a response has
 * arrived.
 */
using UnityEngine;

public class PopupStageInfo : MonoBehaviour {
    // 오브젝트
    public GameObject m_storyHeader;

    public GameObject m_coporationHeader;

    public UILabel m_stageGroupName;

    public UILabel m_stageName;

    public UILabel m_stageDate;

    public UILabel m_cardName;

    public UITexture m_cardImage;

    public UILabel m_cardLv;

    public UILabel m_cardDesc;

    public Transform[] m_cardSkillDesc;

    public UILabel m_costLabel;

    // 변수

    public class PopupData
    {
        public uint stage_id;            // 스테이지 번호
        public uint challenge_num;       // 도전한 횟수
    }
    design.tbl_stage m_stage;

    design.tbl_card m_card;

    design.tbl_map m_map;

    uint m_challenge_num;

    bool m_isReqStartBattle = false;

    // 함수
    void Start () {
        m_isReqStartBattle = false;

        // The stage row supplies the keys for the card and map lookups below, so it has to be read
        // first.
        m_stage = Singleton<DesignTable>.Instance.LoadedObjects.stage.byKey[Singleton<Global>.Instance.m_stageInfoData.stage_id];
        m_card = Singleton<DesignTable>.Instance.LoadedObjects.card.ids[m_stage.leader_card_id];
        m_map = Singleton<DesignTable>.Instance.LoadedObjects.map.byKey[m_stage.group_id];
        m_challenge_num = Singleton<Global>.Instance.m_stageInfoData.challenge_num;

		// 레이블
        m_stageGroupName.text = Util.StringFormat("{0}", Singleton<DesignText>.Instance.GetText(m_map.name));
        m_stageName.text = Singleton<DesignText>.Instance.GetText(m_stage.name);
        m_stageDate.text = Singleton<DesignText>.Instance.GetText(m_stage.stage_date);

        m_cardName.text = Singleton<DesignText>.Instance.GetText(m_card.name);

        Texture atlas = AssetBundles.Data.Load("Art_Portrait_JR/" + m_card.card_prefab) as Texture;

        // Falls back to the test_c portrait when the bundle has no texture under the card's prefab
        // name.
        if (atlas == null)
        {
            atlas = AssetBundles.Data.Load("Art_Portrait_JR/test_c") as Texture;
        }

        m_cardImage.mainTexture = atlas;

        // The Lv value shows the challenge count in gray and white NGUI color tags.
        m_cardLv.text = Util.StringFormat("[808080]Lv[-] [FFFFFF]{0}[-]", m_challenge_num);
        m_cardDesc.text = Singleton<DesignText>.Instance.GetText(m_stage.description);

        // 비용
        m_costLabel.text = Util.StringFormat("-{0}", m_stage.ap);

        // Match types other than these two leave both headers as they were.
        if (Singleton<Global>.Instance.m_matchType == Client.Enum.eMatchType.Story)
        {
            m_storyHeader.SetActive(true);
            m_coporationHeader.SetActive(false);
        }
        else if (Singleton<Global>.Instance.m_matchType == Client.Enum.eMatchType.Vigilante_Corps)
        {
            m_storyHeader.SetActive(false);
            m_coporationHeader.SetActive(true);
        }
    }
	
	// 버튼 이벤트
	public void OnClick_Start()
    {
        // The flag is set only in the response handlers, so it blocks taps only after a response
        // has come back.
        if (m_isReqStartBattle)
            return;

        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1007 /*UI_Btn_Button1.wav*/);

        // Account AP is checked against the common TCG_AP value, not against the stage's ap shown
        // on the cost label.
        int currentCost = Singleton<DesignCommonValue>.Instance.GetValue(Common.ECommonValue.TCG_AP);

        if (Singleton<Global>.Instance.AccountInfo.info.ap < currentCost)
        {
            // This popup closes first; on the AP prompt (texts 226 and 352), the second button
            // closes every popup and opens store tab 2.
            DontDestroy<PopupManager>.Instance.ClosePopup();

            DontDestroy<PopupManager>.Instance.OpenPopupDefault(226, 352,
                () =>
                {
                    DontDestroy<PopupManager>.Instance.ClosePopup();
                }, () =>
                {
                    DontDestroy<PopupManager>.Instance.ClosePopupAll();
                    DontDestroy<StoreManager>.Instance.OpenStore(2);
                }, "Popup_00006", "Popup_00005");
        }
        else
        {
            // Any other match type sends no request.
            if (Singleton<Global>.Instance.m_matchType == Client.Enum.eMatchType.Story)
                DontDestroy<SendPacket>.Instance.ReqEnterStage(Singleton<Global>.Instance.m_stageInfoData.stage_id, OnResEnterStage);
            else if (Singleton<Global>.Instance.m_matchType == Client.Enum.eMatchType.Vigilante_Corps)
                DontDestroy<SendPacket>.Instance.ReqStartTcgBattle(Common.EMatchType.Vigilante_Corps, Singleton<Global>.Instance.vigilanteId, OnResStartTcgBattle);
        }
    }

    public void OnClick_Close()
    {
        DontDestroy<PopupManager>.Instance.ClosePopup();
    }

    bool OnResEnterStage(object res)
    {
        // Set here so taps after the response send no second request while the scene loads.
        m_isReqStartBattle = true;

        Singleton<Global>.Instance.m_resEnterStage = (ResData.ResEnterStage)res;

        design.tbl_stage startStageTable = Singleton<DesignTable>.Instance.LoadedObjects.stage.byKey[Singleton<Global>.Instance.m_resEnterStage.m_stageInfo.stage_id];

        // FirstScene_Start fires only on the first scene play, and Scene_Start fires every time.
        if (Singleton<Global>.Instance.IsFirstScenePlay())
            DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.FirstScene_Start, "FirstScene_Start");

        DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.Scene_Start, "Scene_Start");

        //카드 테이블 다운로드후 전투가 시작되므로 미리 삭제
        Singleton<DesignTable>.Instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);

        // A stage with a start dialog loads the story dialog scene first with dialog type Start;
        // otherwise it goes straight to the card game scene.
        if (startStageTable.start_dialog_id > 0)
        {
            Singleton<Global>.Instance.m_dialogType = Client.Enum.eDialogType.Start;
            DontDestroy<StateManager>.Instance.LoadLevel("StoryDialog", StateManager.eState.PLAY_STORY_START);
        }
        else
        {
            DontDestroy<StateManager>.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);
        }

        return true;
    }

    bool OnResStartTcgBattle(object res)
    {
        // The corps battle skips dialogs and always loads the card game scene.
        m_isReqStartBattle = true;

        Singleton<Global>.Instance.m_resStartTcgBattle = (ResData.ResStartTcgBattle)res;

        //카드 테이블 다운로드후 전투가 시작되므로 미리 삭제
        Singleton<DesignTable>.Instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);

        DontDestroy<StateManager>.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);

        return true;
    }
}
