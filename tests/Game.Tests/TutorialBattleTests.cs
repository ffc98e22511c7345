using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameFixture;

public class TutorialBattleTests
{
	static TutorialManager tutorial;
	static Camera camera;

	/// <summary>A new account at the menu tutorial's match: the menu starts it, and when its level loads the battle
	/// scene (not written) is built with the tutorial's chapters, skip panel and sub-deck list; touches go through
	/// TCGTouch on its own camera, over a table whose block places (missing art) stand apart.</summary>
	static TCGManager Start()
	{
		GameFixture.Boot();
		NewAccount("Pupil" + Guid.NewGuid().ToString("N").Substring(0, 8));
		GameFixture.Art();
		BattleTests.Art();
		foreach (Transform place in ((GameObject)AssetBundles.Data.Load("Art_TCG/Table/table")).transform.FindChild("Table_Dummy"))
		{
			string[] n = place.name.Split('_');
			place.position = new Vector3(int.Parse(n[5]) * 2f, (n[0] == "Player" ? -2f : 2f) * int.Parse(n[1]), 0f);
		}
		Child((GameObject)Resources.Load("UI/Prefabs/TCG/Card_Alpha"), "Alpha", typeof(BoxCollider));
		Child(Child((GameObject)Resources.Load("UI/Prefabs/TCG/Card_UI"), "Skill"), "Label_Skill", typeof(UILabel));
		GameFixture.PopupDefault();
		Child(Child(Child(null, "UI Root"), "MenuRoot"), "Panel_TutorialMenu");
		Child(null, "StateManager", typeof(StateManager));
		Child(null, "TutorialMenuManager", typeof(TutorialMenuManager));
		EngineLoop.RunFrame();
		EngineLoop.LevelLoaded += Level;
		try
		{
			TutorialMenuManager.Instance.SetState(TutorialMenuManager.eTutorialMenuManagerState.GAME);
			Assert.True(RunUntil(() => Application.loadedLevelName == "TCGGame", 10f));
		}
		finally
		{
			EngineLoop.LevelLoaded -= Level;
		}
		GameObject touch = TCGTouch.Instance.gameObject;
		touch.transform.position = new Vector3(0f, 0f, -20f);
		camera = touch.AddComponent<Camera>();
		touch.AddComponent<TCGTouchCursor>();
		touch.GetComponent<TCGTouch>().enabled = true;
		TCGManager tcg = TCGManager.Instance;
		Assert.True(Frames(() => tcg.State == TCGManager.eState.PLAY));
		return tcg;
	}

	static void Level(string name)
	{
		Child(BattleTests.Scene(true).gameObject, "DetailCardInfo");
		GameObject ui = GameObject.Find("UI Root");
		GameObject list = Child(ui, "Panel_SubDeckSelectList");
		Child(list, "Panel_ScrollView", typeof(UIScrollView));
		GameObject item = Child(Child(list, "UIGrid", typeof(UIGrid)), "Item", typeof(TCGSubListItem));
		foreach (string n in new[] { "LeaderCardIcon", "Tutorial", "TouchSprite" })
			Child(item, n);
		Child(item, "Label_Subject", typeof(UILabel));
		list.AddComponent<SubDeckSelectList>();
		list.SetActive(false);
		GameObject panel = Child(ui, "Panel_Tutorial");
		for (int i = 0; i < 40; i++)
			Child(Child(panel, "Chapter_" + i.ToString("00")), "Sprite_Panel").transform.parent.gameObject.SetActive(false);
		Child(panel, "SkipPanel").SetActive(false);
		tutorial = panel.AddComponent<TutorialManager>();
	}

	/// <summary>Frames of game time (a tenth of a second each) until the condition holds.</summary>
	static bool Frames(Func<bool> condition, int frames = 300)
	{
		for (int i = 0; i < frames && !condition(); i++)
			EngineLoop.RunFrame(0.1f);
		return condition();
	}

	static Vector3 At(uint id, TutorialManager.Deck_type side)
	{
		TCGDeckManager.Deck deck = side == TutorialManager.Deck_type.Deck_type_Player ? TCGDeckManager.Instance.m_pDECK : TCGDeckManager.Instance.m_pENEMY_DECK;
		return camera.WorldToScreenPoint(deck.m_BattleCardList.First(c => c.GetCardData().id == id).GetBattleCardParentGameObject().transform.position);
	}

	static void Touch(Vector3 point, bool pressed, int frames = 1)
	{
		EngineLoop.Pointer(point, pressed);
		Frames(() => false, frames);
	}

	/// <summary>What a new player does at a step: a tap on an info chapter (once its input lock is over), a hold on the
	/// card to see its details then a touch beside them, a drag from card to card, the sub-deck button then the card in
	/// its list, or the turn-off button. The enemy's moves are the game's AI.</summary>
	static void Act(TCGManager tcg, TutorialManager.TutorialData row)
	{
		bool mine = row.deck_type_1 == TutorialManager.Deck_type.Deck_type_Player;
		SubDeckSelectList list = GameObject.Find("UI Root").transform.FindChild("Panel_SubDeckSelectList").GetComponent<SubDeckSelectList>();
		if (row.type == TutorialManager.Type.Type_Info)
		{
			Assert.True(Frames(() => tutorial.m_IsAction));
			typeof(TutorialManager).GetMethod("TutorialEvent" + row.id).Invoke(tutorial, null);
		}
		else if (row.action == TutorialManager.Action.Action_Active)
		{
			Touch(At(row.cardId_1, row.deck_type_1), true, 8);
			Touch(At(row.cardId_1, row.deck_type_1), false);
			Touch(new Vector3(5f, 5f, 0f), true);
			Touch(new Vector3(5f, 5f, 0f), false);
		}
		else if (row.action == TutorialManager.Action.Action_Attack && mine)
		{
			Touch(At(row.cardId_1, row.deck_type_1), true);
			Touch(At(row.cardId_2, row.deck_type_2), true);
			Touch(At(row.cardId_2, row.deck_type_2), false);
		}
		else if (row.action == TutorialManager.Action.Action_Sumon && mine && !list.gameObject.activeSelf)
			PlayUI.Instance.OnClick_SubListAdd();
		else if (row.action == TutorialManager.Action.Action_Sumon && mine)
			list.OnClick_Item(list.GetComponentsInChildren<TCGSubListItem>().Single(i => i.name == row.cardId_1.ToString()).gameObject);
		else if (row.action == TutorialManager.Action.Action_TurnOff && tcg.PlayState == TCGManager.ePlayState.PLAYER_TURN)
			PlayUI.Instance.OnClick_TurnOff();
	}

	/// <summary>Back at the menu, the tutorial match saved as played, the menu tutorial on to its card part.</summary>
	static void AssertBackAtTheMenu()
	{
		Assert.True(RunUntil(() => Application.loadedLevelName == "AdventureMenu", 20f));
		Assert.Equal(TutorialMenuManager.eTutorialMenuManagerState.CARD, TutorialMenuManager.Instance.m_state);
		Option._instance = null;
		Option.Instance.Load();
		Assert.True(Option.Instance.m_isPlayedTutorialGame);
	}

	[Fact]
	public void TheTutorialBattleIsPlayedStepByStepToItsEnd()
	{
		TCGManager tcg = Start();
		for (int step = 0; step < 39; step = tutorial.m_currTutorialID)
		{
			Act(tcg, tutorial.GetData(step));
			Assert.True(Frames(() => tutorial.m_currTutorialID > step), "step " + step);
		}
		Assert.Equal(TCGManager.eState.RESULT, tcg.State);
		Assert.True(tcg.bPlayerWin);
		Act(tcg, tutorial.GetData(39));
		AssertBackAtTheMenu();
		Assert.Equal("Tutorial_End_Game", Kochava.Tracker.Events.Last().Name);
	}

	[Fact]
	public void TheSkipButtonAsksThenEndsTheTutorial()
	{
		Start();
		Assert.True(tutorial.transform.FindChild("SkipPanel").gameObject.activeSelf);
		tutorial.OnClickSkip();
		Assert.Equal("Skip tutorial|Skip the tutorial battle and return to the menu?", TopPopup());
		PopupManager.Instance.GetComponentsInChildren<PopupEvent>().Last().OnClick_LeftButton();
		Assert.False(PopupManager.Instance.IsOpenedPopup());
		tutorial.OnClickSkip();
		PopupManager.Instance.GetComponentsInChildren<PopupEvent>().Last().OnClick_RightButton();
		AssertBackAtTheMenu();
		Assert.Equal("Tutorial_Skip_Game", Kochava.Tracker.Events.Last().Name);
	}
}
