/*
 * Runs the deck screen's grade and type filter dropdowns. Each filter has a button sprite showing
 * the current choice and a list object that, when opened, is filled with every other choice in
 * reverse array order. Picking an entry stores its array index and asks CardInventoryManager for
 * the filtered cards. It then hands them to CardDeckSettingManager, re-sorts, and rebuilds the
 * draggable panel. Every click is ignored unless CardDeckSettingManager is in its Default state.
 * InitStartFillter must run before any other call, because it finds the child objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DeckFillter : MonoBehaviour {

	private GameObject fillterGradeListObj;
	private GameObject fillterTypeListObj;

	private GameObject fillterGradeObj;
	private GameObject fillterTypeObj;

	/// <summary>
	/// True only after a list's open tween has finished (set by the TweenFinish callbacks), and
	/// false again once the list is closed.
	/// </summary>
	private bool isFillterGradeList;
	private bool isFillterTypeList;

	//フィルター用カウンター
	private int currentGrade;
	private int currentType;

	//フィルター情報をセットしていく
	private string[] fillterGradeCurrSetting = { "CardCollect_Deck_Grade_Filter_All", "Card_Rank_D", "Card_Rank_C", "Card_Rank_B", "Card_Rank_A", "Card_Rank_S", "Card_Rank_SS", "Card_Rank_SSS" };
	private string[] fillterTypeCurrSetting = { "CardCollect_Deck_Grade_Filter_All", "Card_type_Leader", "Card_Type_001", "Card_Type_003", "Card_Type_004", "Card_Type_002", "Card_Type_005" };

	//プロパティ
	public int mCurrentGrade
	{
		set
		{
			this.currentGrade = value;
		}
		
		get
		{
			return this.currentGrade;
		}
	}
	
	public int mCurrentType
	{
		set
		{
			this.currentType = value;
		}
		
		get
		{
			return this.currentType;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	//
	//フィルター情報の取得(シーンに行った時1度だけ必ず通る)
	public void InitStartFillter( bool GradeTypeInit )
	{
		// The objects must be found before SetStartFillter uses them. Passing false keeps the
		// current grade and type but still hides both lists.
		FindStartFillterObject();
		SetStartFillter( GradeTypeInit );
	}


	//
	//フィルター関連の変数を探してくる(遷移直後に1度だけ呼びだす)
	private void FindStartFillterObject()
	{
		this.fillterGradeObj		= Util.FindChildObject( this.gameObject, "FillterGrade" );
		this.fillterTypeObj			= Util.FindChildObject( this.gameObject, "FillterType" );
		
		this.fillterGradeListObj	= Util.FindChildObject( this.gameObject, "FillterGradeList" );
		this.fillterTypeListObj		= Util.FindChildObject( this.gameObject, "FillterTypeList" );
	}


	//
	//フィルター初期化
	private void SetStartFillter( bool isStart )
	{
		//シーンに行った直後
		if( isStart == true )
		{
			currentGrade		= 0;
			currentType			= 0;

			fillterGradeObj.GetComponent<UISprite>().spriteName = fillterGradeCurrSetting[currentGrade];
			fillterTypeObj.GetComponent<UISprite>().spriteName	= fillterTypeCurrSetting[currentType];
		}

		//フィルター用リストの非表示化
		fillterGradeListObj.SetActive( false );
		fillterTypeListObj.SetActive( false );

		isFillterGradeList	= false;
		isFillterTypeList	= false;
	}


	//
	//フィルタリスト用
	public bool GetOpenFillterList()
	{
		if( isFillterGradeList == true || isFillterTypeList == true )
		{
			return true;
		}
		
		return false;
	}
	

	//
	//フィルタ押したときのスタートボタン(「メモ」インスペクタでボタン押したときのonpressを設定してある)
	public void OnClickFillterGradeStart(UISprite aUISprite)
	{
		// Ignored unless CardDeckSettingManager is in its Default state, as is every other click
		// handler here.
		if ( OnButtonClickFailed() == true )
		{
			return;
		}
		
		// The type list is closed first, so at most one list is open. A second press closes this
		// list only after its open tween has finished, because only then is the flag true.
		CloseFillterType();
		
		if( isFillterGradeList == true )
		{
			CloseFillterGrade();
		}
		else
		{
			SetFillterGradeList(aUISprite.spriteName);
		}
	}

	//
	//フィルタ押したときのスタートボタン(「メモ」インスペクタでボタン押したときのonpressを設定してある)
	public void OnClickFillterTypeStart(UISprite aUISprite)
	{
		if ( OnButtonClickFailed() == true )
		{
			return;
		}
		
		CloseFillterGrade();
		
		if( isFillterTypeList == true )
		{
			CloseFillterType();
		}
		else
		{
			SetFillterTypeList(aUISprite.spriteName);
		}
	}


	//
	//フィルターの位置を探したり、セットしていく
	private void SetFillterGradeList( string aName )
	{
		if ( OnButtonClickFailed() == true )
		{
			return;
		}
		
		int counter = 0;
		// Walks the array backwards, skipping the current choice, and fills the slots Grade_0
		// upward. For example, with Card_Rank_B (index 3) current, slots 0 to 6 receive indices 7,
		// 6, 5, 4, 2, 1, 0.
		for( int i = fillterGradeCurrSetting.Length - 1; i >= 0; i-- )
		{
			if( aName.Equals( fillterGradeCurrSetting[i] ) == false )
			{
				GameObject grade = Util.FindChildObject( fillterGradeListObj, Util.StringFormat( "Grade_{0}", counter ) );
				grade.GetComponent<UISprite>().spriteName = fillterGradeCurrSetting[i];
				counter++;
			}
		}
		
		//フィルター用リストを表示
		fillterGradeListObj.SetActive( true );
	}

	//
	//フィルターの位置を探したり、セットしていく
	private void SetFillterTypeList( string aName )
	{
		if ( OnButtonClickFailed() == true )
		{
			return;
		}
		
		int counter = 0;
		for( int i = fillterTypeCurrSetting.Length - 1; i >= 0; i-- )
		{
			if( aName.Equals( fillterTypeCurrSetting[i] ) == false )
			{
				GameObject type = Util.FindChildObject( fillterTypeListObj, Util.StringFormat( "Type_{0}", counter ) );
				type.GetComponent<UISprite>().spriteName = fillterTypeCurrSetting[i];
				counter++;
			}
		}
		
		//フィルター用リストを表示
		fillterTypeListObj.SetActive( true );
	}


	//
	//フィルタリスト表示終了
	public void OnClickFillterGradeTweenFinish()
	{
		isFillterGradeList = true;
	}

	//
	//フィルタリスト表示終了
	public void OnClickFillterTypeTweenFinish()
	{
		isFillterTypeList = true;
	}

	//
	//フィルタのグレードをDからSSSまで変更 (「メモ」インスペクタでボタン押したときのonpressを設定してある)
	public void OnClickFillterGrade( UISprite aUISprite )
	{

		if ( OnButtonClickFailed() == true )
		{
			return;
		}

		//フィルター用リストを非表示
		fillterGradeListObj.SetActive(false);
		
		SetFillterGrade(aUISprite.spriteName);

		// CloseFillterGrade acts only while the flag is true, so the flag is cleared again
		// explicitly in case the tween never finished.
		CloseFillterGrade();
		isFillterGradeList = false;

		//ソートする
		Singleton<CardDeckSettingManager>.Instance.mSettingOther.LastSort();
		
		//カードICONのセット
		Singleton<CardDeckSettingManager>.Instance.mDraggablePanel.InitDraggablePanel();
	}

	//
	//フィルタのタイプを変更 (「メモ」インスペクタでボタン押したときのonpressを設定してある)
	public void OnClickFillterType( UISprite aUISprite )
	{

		if ( OnButtonClickFailed() == true )
		{
			return;
		}

		//フィルター用リストを非表示
		fillterTypeListObj.SetActive(false);
		
		SetFillterType(aUISprite.spriteName);
		
		CloseFillterType();
		isFillterTypeList = false;

		//ソートする
		Singleton<CardDeckSettingManager>.Instance.mSettingOther.LastSort();
		
		//カードICONのセット
		Singleton<CardDeckSettingManager>.Instance.mDraggablePanel.InitDraggablePanel();
	}


	//
	//フィルターのグレードを消す
	public void CloseFillterGrade()
	{
		if( isFillterGradeList == true )
		{
			isFillterGradeList = false;
			fillterGradeListObj.SetActive( false );
		}
	}

	//
	//フィルターのタイプを消す
	public void CloseFillterType()
	{
		if( isFillterTypeList == true )
		{
			isFillterTypeList = false;
			fillterTypeListObj.SetActive( false );
		}
	}


	//
	//入れ替わった文字列から対象のものを探し、現在のグレードをセットして, もう一回文字の並び順を変える
	private void SetFillterGrade( string aName )
	{
		fillterGradeObj.GetComponent<UISprite>().spriteName = aName;
		currentGrade = GetGradeName(aName);
		
		SetFillterCardList();
	}

	//
	//入れ替わった文字列から対象のものを探し、現在のタイプをセットして, もう一回文字の並び順を変える
	private void SetFillterType( string aName )
	{
		fillterTypeObj.GetComponent<UISprite>().spriteName = aName;
		currentType = GetTypeName(aName);
		
		SetFillterCardList();
	}


	//
	//現在のフィルターに置いてカテゴリー分けする
	private void SetFillterCardList()
	{
		// Both indexes are cast directly to the inventory's enums. For example, type index 2
		// becomes EFilterType value 2.
		List < Card > cardList = Singleton < CardInventoryManager > .Instance.GetListFilter( (CardInventoryManager.EFilterType)currentType, (CardInventoryManager.EFilterGrade)currentGrade );
		Singleton< CardDeckSettingManager >.Instance.SetCardList( cardList );
	}
	

	//
	//探したい文字と同じ文字列を文字列のサーチを使って探し、一致した場所を返す
	private int GetGradeName( string aName )
	{
		// Scans from the end and returns the first exact match. An unknown name returns 0, the All
		// entry.
		for( int i = fillterGradeCurrSetting.Length - 1; i >= 0; i-- )
		{
			if( aName.Equals( fillterGradeCurrSetting[i] ) == true )
			{
				return i;
			}
			else
			{
				continue;
			}
		}
		
		return 0;
	}

	//
	//探したい文字と同じ文字列を文字列のサーチを使って探し、一致した場所を返す
	private int GetTypeName( string aName )
	{
		for( int i = fillterTypeCurrSetting.Length - 1; i >= 0; i-- )
		{
			if( aName.Equals( fillterTypeCurrSetting[i] ) == true )
			{
				return i;
			}
			else
			{
				continue;
			}
		}
		
		return 0;
	}
	
	
	//
	//ボタン押したとき押せるかどうか
	private bool OnButtonClickFailed()
	{
		// Any state other than Default counts as a failed click, so callers return without
		// changing anything.
		if ( Singleton<CardDeckSettingManager>.Instance.GetState() != CardDeckSettingManager.State.Default )
		{
			return true;
		}
		
		return false;
	}
}
