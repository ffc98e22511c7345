using UnityEngine;

/// <summary>
/// Empty test component.
/// </summary>
public class CardListTest : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
