/*
 * Fills the league screen's own-player row with rank, nickname, point, win/loss score, win rate
 * and the Facebook avatar. The values come from the Global singleton's rank and battle info. When
 * the match record has no nickname, the account name and zero counts are shown instead. Init runs
 * on Start, and again on the first Update after each enable, because OnEnable only raises a flag
 * that Init clears.
 */
using System.Diagnostics;
using Common;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LeagueMyRankingInfo : MonoBehaviour
{
	public UILabel	LabelRank;					// 나의 등수
	public UISprite SpriteMy;
	public UILabel	LabelNickname;
	public UILabel	LabelPoint;					// 점수
	public UILabel	LabelScore;
	public UILabel	LabelRate;
	public UITexture TextureFacebookIcon;
	
	/// <summary>
	/// Set by OnEnable and cleared at the top of Init, so each enable causes exactly one deferred
	/// refresh.
	/// </summary>
	private bool _update = false;
	private void Start()
	{
		Init();
	}

	private void Update()
	{
		if (_update)
		{
			Init();
		}
	}
	
	private void OnEnable()
	{
		_update = true;
	}
	
	public void Init()
	{
		_update = false;
		game.tbl_match match = Singleton<Global>.instance.m_battleInfo;
		
		// 나의 등수 표시
		if (Singleton<Global>.instance.rank == 0)
		{
			// A rank of 0 is shown as "-" rather than as a place.
			LabelRank.text = "-";
		}
		else
		{
			LabelRank.text = Singleton<Global>.instance.rank.ToString();
		}
		
		// 매치 정보가 없으면 보유중인 캐릭터 정보를 이용해 자동으로 세팅하도록 한다.
		if (string.IsNullOrEmpty(match.nickname))
		{
			LabelNickname.text	= Singleton<Global>.instance.AccountInfo.tblAccount.m_Name;
			// GetPointStr does not use its text argument, so only template 401 and the value 0
			// reach the label.
			LabelPoint.text		= LeagueRanking.GetPointStr(Singleton<DesignText>.instance.GetText(51), 401, 0);
			LabelScore.text		= LeagueRanking.GetScoreStr(Singleton<DesignText>.instance.GetText(51), 52, 0, 0);
			LabelRate.text		= LeagueRanking.GetRateStr(Singleton<DesignText>.instance.GetText(51), 53, 0, 0);
		}
		else
		{
			LabelNickname.text	= match.nickname;
			LabelPoint.text		= LeagueRanking.GetPointStr(Singleton<DesignText>.instance.GetText(51), 401, match.point);
			LabelScore.text		= LeagueRanking.GetScoreStr(Singleton<DesignText>.instance.GetText(51), 52, match.win, match.lose);
			LabelRate.text		= LeagueRanking.GetRateStr(Singleton<DesignText>.instance.GetText(51), 53, match.win, match.lose);
		
		}

		if (FacebookHelper.IsLoggedIn())
		{
			if ((Singleton<Global>.instance.m_facebookInfo != null) && 
			    (!string.IsNullOrEmpty(Singleton<Global>.instance.m_facebookInfo.id)) &&
			    (!string.IsNullOrEmpty(Singleton<Global>.instance.m_facebookInfo.url)))
			{
				// The avatar is requested only while the texture is empty, so later refreshes keep
				// the first loaded image.
				if (TextureFacebookIcon.mainTexture == null)
				{
					TextureFacebookIcon.GetComponent<LoadTextureFromURL>().LoadTexture(Singleton<Global>.instance.m_facebookInfo.url);
				}
			}
		}
	}
	
}
