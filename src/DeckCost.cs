/*
 * Shows, every frame, the deck cost still free: the design maximum minus the current deck's cost,
 * e.g. 100 - 72 = 28. Nothing is written while no deck is current or the label has not been found.
 */
using UnityEngine;



public class DeckCost : MonoBehaviour
{
	private UILabel mCardDeckCost;

    void Start()
    {
        mCardDeckCost = Util.FindChildObject( gameObject, "CostLabel" ).GetComponent< UILabel >();
    }

    void Update()
    {
		if( Singleton<CardDeckManager>.Instance.mCurrentDeck != null )
		{
            if( mCardDeckCost != null )
            {
				//今のデッキからコストの最大数よりの引いたら, 今セットしているコストが出てくる
				int costValue = Singleton<DesignCommonValue>.Instance.GetValue( Common.ECommonValue.Card_Deck_Max_Cost ) - Singleton<CardDeckManager>.Instance.mCurrentDeck.GetCurrentDeckCost();
				
				//数値を文字列に変換
				mCardDeckCost.text = costValue.ToString();
            }
		}
    }
}
