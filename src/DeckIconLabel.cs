/*
 * Shows a deck slot's number as label text. The number comes from the parent's name after the
 * first underscore, and the label is blanked for 0 or for numbers above the deck count.
 */
using UnityEngine;

public class DeckIconLabel : MonoBehaviour {

	public AnimationCurve	animcurve;

	UILabel		label;

	byte		deckID;

	// Use this for initialization
	void Start () {
		label = this.GetComponent<UILabel>();
		string[] names = this.transform.parent.name.Split('_');
		this.deckID = byte.Parse( names[1] );
	}
	
	// Update is called once per frame
	void Update () {

		if( this.deckID == 0 ) {
			label.text = "";
			return;
		}
		if( this.deckID >= CardDeckManager.Instance.Count()+1 ) {
			label.text = "";
			return;
		}

		label.text = this.deckID.ToString();
		
	}
}
