/*
 * Every frame copies the player's or, when playerCost is false, the enemy's current cost into the
 * UILabel on this object.
 */
using UnityEngine;

/// <summary>
/// 現在のコスト表示用
/// </summary>
public class CurrentCost : MonoBehaviour
{
    public	bool		playerCost = false;
	UILabel				label;
	
	void Start()
	{
		label = GetComponent<UILabel>();
	}
	
	void Update()
	{
        if (playerCost) label.text = TCGDeckManager.Instance.player.currentCost.ToString();
        else            label.text = TCGDeckManager.Instance.enemy.currentCost.ToString();
    }
}
