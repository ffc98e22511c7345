/*
 * Fills a league opponent panel from a ranking entry and lets the player start a targeted card
 * battle against that player. SetLeagueMatchInfo must run first, because it stores the entry that
 * OnMatchingGame reads. When the server replies to the battle request, OnMatchingGameStart stores
 * the reply, loads the card table and switches to the game level.
 */
using UnityEngine;

public class LeagueMatchInfo : MonoBehaviour
{
    public UITexture profileTexture;

    public UILabel nameLabel;

    public UILabel starLabel;

    public UILabel winRateLabel;

    public UILabel getRateLabel;

    private Common.RankingInfo rankingInfo;

    private void Start()
    {
    }

    public void SetLeagueMatchInfo(Common.RankingInfo rankingInfo)
    {
        this.rankingInfo = rankingInfo;
        nameLabel.text = rankingInfo.rankingData.acct;
        starLabel.text = Util.StringFormat(Singleton<DesignText>.Instance.GetText(77u), new object[]
        {
            rankingInfo.rankingData.star
        });
        winRateLabel.text = Util.StringFormat(Singleton<DesignText>.Instance.GetText(78u), new object[]
        {
            rankingInfo.rankingData.ovr_rate
        });
        getRateLabel.text = Util.StringFormat(Singleton<DesignText>.Instance.GetText(79u), new object[]
        {
            LeagueRanking.GetGetRate(rankingInfo.rankingData.star, rankingInfo.rankingData.ovr_rate)
                .ToString()
        });
        // The photo is only touched while logged in to Facebook; otherwise the previous texture
        // stays as it was.
        if (FacebookHelper.IsLoggedIn())
        {
            string fBImageURL = LeagueRanking.GetFacebookURL(rankingInfo.rankingData.cid);
            // Loads the photo whenever a cid exists, returning early to keep it; otherwise the
            // shown texture is cleared.
            if (!string.IsNullOrEmpty(rankingInfo.rankingData.cid))
            {
                profileTexture.gameObject.GetComponent<LoadTextureFromURL>().LoadTexture(fBImageURL);
                return;
            }
            profileTexture.mainTexture = null;
        }
    }

    private void Update()
    {
    }

    public void OnClickClose()
    {
        // The panel is only hidden, so it can be shown again after another SetLeagueMatchInfo
        // call.
        gameObject.SetActive(false);
    }

    public void OnMatchingGame()
    {
        // The field stays null until SetLeagueMatchInfo runs, so the request is skipped silently
        // before then.
        if (rankingInfo != null)
        {
            Singleton<Global>.Instance.CurrentMatchType = Client.Enum.eMatchType.Target;
            SendPacket instance = DontDestroy<SendPacket>.Instance;
            Common.EMatchType eMatchType = Common.EMatchType.Target;
            string userId = rankingInfo.rankingData.UserId;
            // long.Parse throws if UserId is null or not numeric.
            instance.ReqStartTcgBattle(eMatchType, long.Parse(userId), new ReceiveDelegate(OnMatchingGameStart));
        }
    }

    private bool OnMatchingGameStart(object obj)
    {
        // The cast throws if the reply is not a ResStartTcgBattle.
        Singleton<Global>.Instance.m_resStartTcgBattle = (ResData.ResStartTcgBattle)obj;
        Singleton<DesignTable>.Instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);
        DontDestroy<StateManager>.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);
        return true;
    }
}
