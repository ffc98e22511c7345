/*
 * One row of the ranking list shows rank, nickname, point text and, when logged in to Facebook,
 * the ranker's avatar. Clicking the row opens the match-info panel for that ranker through
 * LeagueRanking.SetMatchInfo. The player's own entry opens nothing, and when league entry is not
 * allowed a popup appears instead.
 */
using System;
using System.Diagnostics;
using Common;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LeagueRankingListItem : cUIScrollLoadingListBase 
{
	public UILabel	LabelChangeRank;
	public UITexture TextureFacebookIcon;
	public UILabel	LabelRank;
	public UILabel	LabelNickname;
	public UILabel	LabelPoint;
	
	public GameObject panelLeague;
	
	private object info = null;
	
	public void SetInfo(object obj)
	{
		info = obj;
		RankingInfo data = (RankingInfo)obj;
		LabelRank.text = data.rank.ToString();
		LabelNickname.text = data.user.nickname;
		LabelPoint.text = LeagueRanking.GetPointStr(Singleton<DesignText>.instance.GetText(51), 401, data.user.point);
		
		// When not logged in, the avatar texture is left unchanged.
		if (FacebookHelper.IsLoggedIn())
		{
			string url = LeagueRanking.GetFacebookURL(data.user.fid);
			if (!string.IsNullOrEmpty(url))
			{
				TextureFacebookIcon.GetComponent<LoadTextureFromURL>().LoadTexture(url);
			}
			else
			{
				TextureFacebookIcon.mainTexture = null;
			}
		}
	}
	
	public void OnClickDrag()
	{
		if (info != null)
		{
			if (Singleton<Global>.instance.IsCanEnterLeagueMode())
			{
				RankingInfo rank = (RankingInfo)info;
				// The player's own row is found by comparing user_no with the battle info's
				// player_id, and it opens no match info.
				if (!rank.user.user_no.Equals(Singleton<Global>.instance.m_battleInfo.player_id))
				{
					LeagueRanking comp = Util.FindChildObject(panelLeague, "Panel_LeagueRanking").GetComponent<LeagueRanking>();
					comp.SetMatchInfo(rank);
				}
			}
			else
			{
				PopupManager.Instance.OpenPopupDefault(226, 87, null,
				"Popup_00005");
			}
		}
	}
}
