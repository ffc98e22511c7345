using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameFixture;

public class BattleTests
{
	static readonly Type[] Tables = { typeof(design.tbl_card), typeof(design.tbl_card_type), typeof(design.tbl_card_skill), typeof(design.tbl_card_skill_area), typeof(design.tbl_card_buff), typeof(design.tbl_card_deck_buff), typeof(design.tbl_text), typeof(design.tbl_stage) };

	/// <summary>The battle scene's objects the managers find (the scene isn't written), the art bundles loaded by the
	/// asset patch, the design tables loaded through DesignTable from the server's rows, and both decks: player card ids,
	/// then enemy card ids; or, when <paramref name="decks"/> asks the server for the match, the table laid out by the
	/// game's own TCGTableManager from that reply.</summary>
	static TCGManager Table(uint[] player, uint[] enemy, Action decks = null)
	{
		GameFixture.Boot();
		GameFixture.Art();
		System.IO.Directory.CreateDirectory(UtilFile.PathForDocumentsFile(PatchTable.strCachePath + SendPacket.Instance.CurrentServerType + "/"));
		StandInServer.DesignData data = new StandInServer.DesignData(GameFixture.Server.DataDir);
		foreach (Type t in Tables)
		{
			Singleton<DesignTable>.Instance.SetTableData(data.Rows(t.Name, typeof(List<>).MakeGenericType(t)), t.Name, DesignTable.LoadingType.Server);
		}
		Singleton<Option>.Instance.m_isPlayedTutorialTCG = true;
		Singleton<Option>.Instance.m_isPlayedTutorialFreeGame = true;
		Art();
		if (decks != null)
		{
			decks();
		}
		TCGManager tcg = Scene(decks != null);
		if (decks == null)
		{
			TCGTableManager.Instance.TableAllStatus.m_goTable = Child(null, "table");
			Deck(TCGDeckManager.Instance.m_pDECK, player, true);
			Deck(TCGDeckManager.Instance.m_pENEMY_DECK, enemy, false);
			foreach (BattleCard card in TCGDeckManager.Instance.m_pDECK.m_BattleCardList.Concat(TCGDeckManager.Instance.m_pENEMY_DECK.m_BattleCardList))
			{
				Block(card);
			}
		}
		EngineLoop.RunFrame();
		if (decks != null)
		{
			// The VS screen's animation ends it; the table then lays out the decks the server sent.
			Assert.True(GameFixture.RunUntil(() => tcg.m_goTCGVS.activeSelf, 5f));
			TCGTableManager.Instance.FinishTeamVS();
			Assert.True(GameFixture.RunUntil(() => tcg.State == TCGManager.eState.PLAY, 20f));
		}
		return tcg;
	}

	/// <summary>The battle scene's objects (the scene isn't written); the table lays the decks out when
	/// <paramref name="laidOut"/>.</summary>
	internal static TCGManager Scene(bool laidOut)
	{
		Child(null, "KochavaManager", typeof(KochavaManager));
		Child(null, "SoundBGMManager", typeof(AudioSource), typeof(SoundBGMManager));
		Child(null, "SoundFXBGMManager", typeof(AudioSource), typeof(SoundFXBGMManager));
		Child(null, "SoundFXManager", typeof(AudioSource), typeof(SoundFXManager));
		GameObject ui = Child(null, "UI Root");
		Child(ui, "Panel_TCG_Result");
		Child(ui, "Panel_TCG_Team_VS_Tutorial", typeof(TweenAlpha));
		GameObject vs = Child(ui, "Panel_TCG_Team_VS");
		Child(vs, "Opponent_Name", typeof(UILabel));
		Child(vs, "My_Name", typeof(UILabel));
		Child(vs, "Opponent_Card");
		Child(vs, "My_Card");
		Child(ui, "Panel_TCG_Player_Turn", typeof(TCGTurn));
		Child(ui, "Panel_TCG_Enemy_Turn", typeof(TCGTurn));
		Child(Child(ui, "WarningInfo"), "Label_Info", typeof(UILabel)).transform.parent.gameObject.AddComponent<WarningInfo>();
		GameObject play = Child(ui, "Panel_PlayUI");
		GameObject turn = Child(play, "PlayerTurn");
		Child(turn, "Label_Cost", typeof(UILabel));
		Child(turn, "Button_TurnOff", typeof(TweenScale));
		Child(play, "EnemyTurn");
		Child(play, "RevengeTimeOutBar");
		Child(Child(play, "TimeOutBar"), "Close");
		play.AddComponent<PlayUI>();
		GameObject status = Resources.Load("UI/Prefabs/TCG/Status_UI") as GameObject;
		if (status.transform.FindChild("Value") == null)
		{
			Child(status, "Value", typeof(UILabel), typeof(TweenPosition));
		}
		Child(null, "Main Camera", typeof(Camera), typeof(TCGCameraPerformance), typeof(TCGCameraMove)).tag = "MainCamera";
		GameObject table = Child(null, "TCGTableManager", typeof(TCGTableManager));
		table.GetComponent<TCGTableManager>().enabled = laidOut;
		GameObject cameras = Child(table, "Camera");
		foreach (string n in new[] { "PlayerTurn_Camera_Start", "PlayerTurn_Camera", "FOCUS_ATTACK_CARD", "FOLLOW_EFFECT" })
		{
			Child(cameras, n);
		}
		GameObject places = Child(table, "Card");
		foreach (string n in new[] { "PlayerCardStartTransform", "PlayerCardEndTransform", "EnemyCardStartTransform", "EnemyCardEndTransform" })
		{
			Child(places, n);
		}
		Child(null, "TCGTouch", typeof(TCGTouch)).GetComponent<TCGTouch>().enabled = false;
		Child(null, "TCGDeckManager", typeof(TCGDeckManager));
		Child(null, "TCGGameAI", typeof(TCGGameAI));
		return Child(null, "TCGManager", typeof(TCGManager)).GetComponent<TCGManager>();
	}

	/// <summary>The art prefabs a laid-out battle loads, filled once with what their callers read: the table's block
	/// places, a block's script and card place, the card base, each card's model with its center, the card UI prefab's
	/// parts, and the shot effect that flies to its target.</summary>
	internal static void Art()
	{
		GameObject dummies = Child(Load("Art_TCG/Table/table"), "Table_Dummy");
		foreach (string side in new[] { "Player_", "Enemy_" })
			for (int line = 1; line <= 3; line++)
				for (int count = 1; count <= 4; count++)
					for (int i = 1; i <= count; i++)
						Child(dummies, side + line + "_Live_" + count + "_Index_" + i);
		GameObject block = Load("Art_TCG/Table/table_card_dec");
		Child(block, "Dec_Card_position");
		block.AddComponent<CardBlock>();
		block.AddComponent<BoxCollider>();
		// The card base's back, grade and rarity materials; its script's grade and rarity materials (three of each).
		GameObject card = Load("Art_TCG/Card/DD_card_base_prefab");
		Material[] materials = Enumerable.Range(0, 3).Select(i => new Material(Shader.Find("Diffuse"))).ToArray();
		card.AddComponent<MeshRenderer>().materials = materials;
		CardChangeMaterial change = card.AddComponent<CardChangeMaterial>();
		change.m_Grades = change.m_RareType = materials;
		foreach (string model in Singleton<DesignTable>.Instance.LoadedObjects.card.Datas.Select(c => c.card_prefab).Distinct())
		{
			Child(Load("Art_GameChar_JR/TCG/" + model), "center_dummy");
		}
		GameObject ui = (GameObject)Resources.Load("UI/Prefabs/TCG/Card_UI");
		ui.AddComponent<UIPanel>();
		foreach (string n in new[] { "Value", "HP", "Cost", "Rank", "Type", "Type_Back", "Icon_Value", "Icon_HP", "Icon_Cost", "Icon_Type" })
		{
			Child(ui, n, typeof(UISprite));
		}
		foreach (string n in new[] { "Name", "Label_Value", "Label_HP", "Label_Cost" })
		{
			Child(ui, n, typeof(UILabel));
		}
		Child(ui, "Type_LeaderFx");
		Child(ui, "Revenge");
		ui.AddComponent<CardUI>();
		Load("Art_Effects/Attack/fx_shoot").AddComponent<ProjectileFX>();
	}

	static GameObject Load(string path)
	{
		return (GameObject)AssetBundles.Data.Load(path);
	}

	static void Deck(TCGDeckManager.Deck deck, uint[] ids, bool isPlayer)
	{
		deck.Clear();
		foreach (uint id in ids)
		{
			Card card = new Card();
			card.SetTableData(id);
			deck.AddMainDeck(card, isPlayer);
		}
	}

	/// <summary>A card block on the table as TCGTableManager.CreateCardObject leaves it, with the card's scripts.</summary>
	static GameObject Block(BattleCard card)
	{
		GameObject block = Child(null, "CardBlock", typeof(CardBlock), typeof(BoxCollider));
		Child(block, "Dec_Card_position");
		GameObject go = Child(block, "Card");
		foreach (string n in new[] { "Char", "Buf", "Card_UI", "Card_Alpha", "Card_Target" })
		{
			Child(go, n);
		}
		go.AddComponent<TCGCardReady>();
		go.AddComponent<TCGCardTurn>().SetHideCard(!card.IsPlayer());
		go.AddComponent<TCGCardAnim>();
		go.AddComponent<TCGStatusEffect>();
		block.GetComponent<CardBlock>().SetBatteCard(card);
		block.GetComponent<CardBlock>().SetBatteCardObject(go);
		card.SetStatusEffect();
		TCGTableManager.TCGGameTable side = card.IsPlayer() ? TCGTableManager.Instance.TableAllStatus.MyStatus : TCGTableManager.Instance.TableAllStatus.EnemyStatus;
		(new[] { side.m_listCardBlock1, side.m_listCardBlock2, side.m_listCardBlock3 })[card.GetTypePosition() - 1].Add(block);
		return block;
	}

	static BattleCard Find(TCGDeckManager.Deck deck, uint id)
	{
		return deck.m_BattleCardList.First(c => c.GetCardData().id == id);
	}

	[Fact]
	public void CardAttacksAnEnemyWithinRangeAndTheDamageIsApplied()
	{
		TCGManager tcg = Table(new uint[] { 1002 }, new uint[] { 2001, 2002 });
		TCGDeckManager decks = TCGDeckManager.Instance;
		BattleCard sword = decks.m_pDECK.m_BattleCardList[0], leader = Find(decks.m_pENEMY_DECK, 2001), bandit = Find(decks.m_pENEMY_DECK, 2002);
		tcg.SetState(TCGManager.eState.PLAY);
		tcg.SetPlayState(TCGManager.ePlayState.PLAYER_TURN);

		Assert.False(tcg.IsCanAttackTarget(sword, leader));
		Assert.True(tcg.IsCanAttackTarget(sword, bandit));
		GameObject from = sword.GetBattleCardParentGameObject(), target = bandit.GetBattleCardParentGameObject();
		// The attack is dragged from the sword to the bandit through TCGTouch, on the battle camera; the table places the blocks.
		GameObject touch = TCGTouch.Instance.gameObject;
		touch.tag = "MainCamera";
		touch.transform.position = new Vector3(0f, 0f, -10f);
		Camera camera = touch.AddComponent<Camera>();
		touch.AddComponent<TCGTouchCursor>();
		touch.GetComponent<TCGTouch>().enabled = true;
		from.transform.position = new Vector3(0f, -1f, 0f);
		target.transform.position = new Vector3(0f, 1f, 0f);
		Vector3 aim = camera.WorldToScreenPoint(target.transform.position);
		EngineLoop.Pointer(camera.WorldToScreenPoint(from.transform.position), true);
		EngineLoop.RunFrame();
		EngineLoop.Pointer(aim, true);
		EngineLoop.RunFrame();
		EngineLoop.Pointer(aim, false);
		EngineLoop.RunFrame();
		Assert.Same(bandit, tcg.TargetBattleCard);
		Assert.True(tcg.m_eTarget_Cursor.activeSelf);
		Assert.True(GameFixture.RunUntil(() => sword.IsCost, 3f));
		Assert.True(GameFixture.RunUntil(() => tcg.PlayingState == TCGManager.ePlayingState.PLAY_WAIT, 10f));

		Assert.Equal(6u - 3u, bandit.GetHP());
		Assert.Equal(25u, leader.GetHP());
		Assert.Equal(5 - 3, decks.m_pDECK.MyCost);
	}

	[Fact]
	public void TauntDecidesTheTarget()
	{
		TCGManager tcg = Table(new uint[] { 1003, 1002 }, new uint[] { 2001, 2002, 1004 });
		TCGDeckManager decks = TCGDeckManager.Instance;
		BattleCard archer = Find(decks.m_pDECK, 1003), sword = Find(decks.m_pDECK, 1002);
		BattleCard bandit = Find(decks.m_pENEMY_DECK, 2002), guardian = Find(decks.m_pENEMY_DECK, 1004);

		Assert.True(tcg.IsCanAttackTarget(archer, guardian));
		Assert.False(tcg.IsCanAttackTarget(archer, bandit));
		Assert.False(tcg.IsCanAttackTarget(sword, bandit));
		guardian.DecreaseHP((int)guardian.GetHP());
		decks.Die(decks.m_pENEMY_DECK, guardian);
		Assert.True(tcg.IsCanAttackTarget(archer, bandit));
		Assert.True(tcg.IsCanAttackTarget(sword, bandit));
	}

	[Fact]
	public void AHealRestoresLostHpUpToTheCardsHpAndNeverADeadCard()
	{
		Table(new uint[] { 1005 }, new uint[] { 2001, 2002 });
		BattleCard bandit = Find(TCGDeckManager.Instance.m_pENEMY_DECK, 2002);

		bandit.DecreaseHP(4);
		bandit.IncreaseHP(3);
		Assert.Equal(6u - 4u + 3u, bandit.GetHP());
		bandit.IncreaseHP(3);
		Assert.Equal(6u, bandit.GetHP());
		bandit.DecreaseHP(6);
		bandit.IncreaseHP(3);
		Assert.True(bandit.IsDead());
	}

	[Fact]
	public void SkillHitsItsArea()
	{
		TCGManager tcg = Table(new uint[] { 1002 }, new uint[] { 1001, 2002, 2003 });
		TCGDeckManager decks = TCGDeckManager.Instance;

		// The player's turn ends: the enemy leader's turn start skill raises the attack of all its allies by 1.
		tcg.TurnOff();

		Assert.Equal(new uint[] { 4, 3, 3 }, decks.m_pENEMY_DECK.m_BattleCardList.Select(c => c.GetValue()));
		Assert.Equal(3u, decks.m_pDECK.m_BattleCardList[0].GetValue());
		Assert.Equal(TCGManager.ePlayState.ENEMY_TURN, tcg.PlayState);
		Assert.Equal(5 + 5, decks.m_pDECK.MyCost);
	}

	[Fact]
	public void BuffChangesAStatAndEndsAfterItsTurns()
	{
		TCGManager tcg = Table(new uint[] { 1002, 1001 }, new uint[] { 2002 });
		TCGDeckManager decks = TCGDeckManager.Instance;
		BattleCard sword = Find(decks.m_pDECK, 1002), bandit = decks.m_pENEMY_DECK.m_BattleCardList[0];
		design.tbl_card_skill skill = Singleton<DesignTable>.Instance.tbl_card_skill.dataArray[2];
		sword.m_BuffList.AddBuff(bandit, sword, skill, 2, false);
		bandit.m_BuffList.AddBuff(sword, bandit, skill, 2, false);

		Assert.Equal(3u + 2u, sword.GetValue());
		tcg.TurnOff();
		Assert.Equal(3u, sword.GetValue());
		Assert.Equal(2u + 2u, bandit.GetValue());
		tcg.TurnOff();
		Assert.Equal(2u, bandit.GetValue());
		Assert.Empty(bandit.m_BuffList.buffList);
	}

	[Fact]
	public void AiPicksACardItCanAfford()
	{
		TCGManager tcg = Table(new uint[] { 1002 }, new uint[] { 1006, 2002, 2003 });
		TCGDeckManager decks = TCGDeckManager.Instance;
		tcg.SetPlayState(TCGManager.ePlayState.ENEMY_TURN);
		decks.m_pENEMY_DECK.MyCost = 4;

		TCGGameAI.Instance.OnSelectAttackCard(false);

		Assert.Equal(2002u, tcg.StartBattleCard.GetCardData().id);
		Assert.Equal(TCGManager.ePlayingState.ATTACK_OPERATION_APPLICATION, tcg.PlayingState);
		Assert.True(tcg.TargetBattleCard.IsPlayer());
	}

	static void Login(string name)
	{
		SendPacket.Instance._Url = GameFixture.Server.Url;
		SendPacket.Instance.SetStart();
		Call(cb => SendPacket.Instance.ReqCreateAccount(Common.EAccountLoginType.Guest, string.Empty, Common.EAccountLoginOSType.Google, name, string.Empty, cb));
	}

	/// <summary>The result screen (its prefab isn't shipped): the parts TCGGameResult finds by name.</summary>
	static TCGGameResult Result(TCGManager tcg)
	{
		TCGGameResult result = tcg.Result_Root.AddComponent<TCGGameResult>();
		result.m_TCGGameResult = tcg.Result_Root;
		result.m_spriteGameResult = Child(tcg.Result_Root, "Title", typeof(UISprite)).GetComponent<UISprite>();
		result.m_tweenAlpha = result.m_spriteGameResult.gameObject.AddComponent<TweenAlpha>();
		foreach (string[] part in new[] { new[] { "Result", "ResultVictory", "ResultDefeat", "ResultTouch" }, new[] { "Indemnify", "IndemnifyCard", "IndemnifyCoin", "IndemnifyTouch" }, new[] { "Menu", "MenuNext", "MenuRetry", "MenuTouch" } })
		{
			GameObject go = Child(tcg.Result_Root, part[0]);
			foreach (string n in part.Skip(1))
			{
				Child(go, n);
			}
		}
		return result;
	}

	[Fact]
	public void ABattleIsPlayedToItsEndAndTheMatchRecordChangesOnTheServer()
	{
		string name = "Battler" + Guid.NewGuid().ToString("N").Substring(0, 8);
		TCGManager tcg = Table(null, null, () =>
		{
			Login(name);
			SendPacket.Instance.ReqStartTcgBattle(Common.EMatchType.Normal, 0, o => (Global.Instance.m_resStartTcgBattle = (ResData.ResStartTcgBattle)o) != null);
			Assert.True(GameFixture.RunUntil(() => Global.Instance.m_resStartTcgBattle != null, 5f));
		});
		TCGDeckManager decks = TCGDeckManager.Instance;
		TCGGameResult result = Result(tcg);
		StandInServer.Player me = GameFixture.Server.State.Players.Values.First(p => p.Name == name);
		uint points = me.match.point;
		Assert.Equal(me.cards.Select(c => c.card_id).OrderBy(i => i), decks.m_pDECK.m_BattleCardList.Select(c => c.GetCardData().id).Concat(decks.m_pDECK.SubDeck.Select(c => c.GetCardData().id)).OrderBy(i => i));

		HashSet<bool> hits = new HashSet<bool>();
		void Frame()
		{
			EngineLoop.RunFrame(Time.maximumDeltaTime);
			if (tcg.PlayingState == TCGManager.ePlayingState.ATTACK_OPERATION_HIT_EFFECT)
			{
				hits.Add(tcg.StartBattleCard.IsPlayer());
			}
		}
		// The play check: after 60 s of battle the game asks the server whether the battle still stands, and its reply
		// refreshes the account. The player sits that minute out.
		Global.Instance.RefreshAccountInfo(null);
		for (float start = Time.time; Time.time - start < 61f; )
		{
			Frame();
		}
		Assert.True(GameFixture.RunUntil(() => Global.Instance.accountInfo != null, 20f));

		// Auto play (the AI on the player's side too) until a leader falls: each side's shots land through the game's
		// ProjectileFX, which alone reports a hit.
		Singleton<Option>.Instance.m_autoPlay = true;
		for (int i = 0; i < 3000 && !tcg.Result_Root.activeSelf; i++)
		{
			Frame();
		}
		// The end request may still wait behind a play check's round trip: the reply turns the result screen on.
		Assert.True(GameFixture.RunUntil(() => tcg.Result_Root.activeSelf, 20f));
		Assert.Equal(2, hits.Count);
		Assert.Equal(TCGGameResult.RESULT_STATE.GAME_RESULT, result.m_ResultState);
		// The opponent is another account or the NPC deck: either side may win, and the screen and the record say which.
		bool won = tcg.bPlayerWin;
		Assert.True(tcg.Result_Root.transform.FindChild(won ? "Result/ResultVictory" : "Result/ResultDefeat").gameObject.activeSelf);

		Assert.False(me.inBattle);
		Assert.Equal(won ? 1u : 0u, me.match.win_count);
		Assert.Equal(won ? 0u : 1u, me.match.lose_count);
		Assert.Equal(won, me.match.point > points);
	}

	[Fact]
	public void StoryBattleEndsWithTheStageClearedAndItsRewardOnTheResultScreen()
	{
		string name = "Story" + Guid.NewGuid().ToString("N").Substring(0, 8);
		TCGManager tcg = Table(null, null, () =>
		{
			Login(name);
			NewCardCheck.Instance.Load(); // as the state after the patch (TALMERIA_CI) loads it
			bool done = false;
			SendPacket.Instance.ReqCardList(o => { CardInventoryManager.Instance.LoadSeverData((List<account.tbl_card>)o); return true; });
			SendPacket.Instance.ReqCardDeckList(o => { CardDeckManager.Instance.LoadSeverData((List<account.tbl_card_deck>)o); return done = true; });
			Assert.True(GameFixture.RunUntil(() => done, 5f));
			Global.Instance.CurrentMatchType = Client.Enum.eMatchType.Story;
			SendPacket.Instance.ReqEnterStage(101, o => (Global.Instance.m_resEnterStage = (ResData.ResEnterStage)o) != null);
			Assert.True(GameFixture.RunUntil(() => Global.Instance.m_resEnterStage != null, 5f));
		});
		TCGDeckManager decks = TCGDeckManager.Instance;
		TCGGameResult result = Result(tcg);
		UILabel points = Child(tcg.Result_Root.transform.FindChild("Indemnify/IndemnifyCoin").gameObject, "Point", typeof(UILabel)).GetComponent<UILabel>();
		StandInServer.Player me = GameFixture.Server.State.Players.Values.First(p => p.Name == name);
		Assert.Equal(me.cards.Select(c => c.card_id).OrderBy(i => i), decks.m_pDECK.m_BattleCardList.Select(c => c.GetCardData().id).Concat(decks.m_pDECK.SubDeck.Select(c => c.GetCardData().id)).OrderBy(i => i));
		BattleCard leader = decks.GetDectToLeaderCard(decks.m_pENEMY_DECK);
		leader.DecreaseHP((int)leader.GetHP());
		Assert.True(GameFixture.RunUntil(() => tcg.Result_Root.activeSelf, 5f));
		Assert.Equal(1, me.stages.Single(s => s.stage_id == 101).is_clear);

		// The rewards the server sent, as the screen reads them: the CP shown first, then the card (its art isn't shipped).
		result.OnClickGameResult();
		Assert.Equal(TCGGameResult.RESULT_STATE.INDEMNIFY, result.m_ResultState);
		Assert.Equal("+2 CP", points.text);
		Assert.Equal(1007u, Global.Instance.m_resCompleteStage.lstGetItem[1].m_card.card_id);
		Assert.True(NewCardCheck.Instance.IsNewCard(1007));
	}
}
