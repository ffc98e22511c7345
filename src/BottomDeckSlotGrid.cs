/*
 * Shows, for each active child slot, the icons that fit the number after the first underscore in
 * its name, measured against the deck count from CardDeckManager. Slot 0 gets the leader icon, the
 * slot just past the last deck gets the new-deck icon, and later slots are locked. The icons are
 * refreshed whenever the grid is enabled.
 */
using UnityEngine;

public class BottomDeckSlotGrid : MonoBehaviour {
	private void OnEnable()
    {
        ApplyIcon();
    }

    public void ApplyIcon()
    {
        foreach (Transform child in transform)
        {
            // Each active child name needs a '_' followed by an integer, or the lookup or the
            // int.Parse below throws.
            string[] arrTemp = child.name.Split('_');
            if (!child.gameObject.activeSelf) continue;
            
            if (arrTemp[1].Equals("0"))
            {
                Util.FindChildObject(child.gameObject, "NewDeckIcon").SetActive(false);
                Util.FindChildObject(child.gameObject, "LeaderDeckIcon").SetActive(true);
                Util.FindChildObject(child.gameObject, "Lock").SetActive(false);
            }
            else 
            {
				int index = int.Parse(arrTemp[1]);
                // With 3 decks, slot 4 shows the new-deck icon and slots 1 to 3 show their index
                // label.
                if (index == Singleton<CardDeckManager>.instance.Count() + 1)
                {
                    Util.FindChildObject(child.gameObject, "IndexLabel").SetActive(false);
                    Util.FindChildObject(child.gameObject, "NewDeckIcon").SetActive(true);
                }
                else
                {
                    Util.FindChildObject(child.gameObject, "IndexLabel").SetActive(true);
                    Util.FindChildObject(child.gameObject, "NewDeckIcon").SetActive(false);
                }
                Util.FindChildObject(child.gameObject, "LeaderDeckIcon").SetActive(false);

                // With 3 decks, slots 1 to 4 stay unlocked and slot 5 onward shows the lock.
                if (index <= Singleton<CardDeckManager>.instance.Count() + 1)
                {
                    Util.FindChildObject(child.gameObject, "Lock").SetActive(false);
                }
                else
                {
                    Util.FindChildObject(child.gameObject, "Lock").SetActive(true);
                }
                
            }                        
        }
   
    }  
}
