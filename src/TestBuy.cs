/*
 * Test scene that starts the Soomla store once with TestStoreAsset, draws a button that buys the
 * cp_6 good, and shows the last market purchase reported by TestEventHandler.
 */
using UnityEngine;

using Soomla.Store;

public class TestBuy : MonoBehaviour
{
	TestEventHandler eventHandler;

	// Use this for initialization
	void Start ()
	{
		if(Soomla.Store.SoomlaStore.Initialized == false)
		{
			eventHandler = new TestEventHandler();

			TestStoreAsset assets = new TestStoreAsset();
			Soomla.Store.SoomlaStore.Initialize(assets);
		}
	}

	void OnGUI()
	{
		float x = 0f;
		float y = 50f;
		
		x += 50f;
		y = 50f;
		if (GUI.Button(new Rect(x, y, 200f, 100f), "BuyItem"))			StoreInventory.BuyItem(TestStoreAsset.cp_6.ItemId);

		if (eventHandler != null)
			GUI.Label (new Rect(x, y + 200f, 600f, 600f), eventHandler.resultData);
	}

}
