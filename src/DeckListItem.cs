using UnityEngine;

/// <summary>
/// Click handler kept as a callback target; it does nothing.
/// </summary>
public class DeckListItem : cUIScrollListBase {

	// Use this for initialization
	void Start () {
	
	}

    public void OnClickCard( GameObject obj )
    {
    }
}
