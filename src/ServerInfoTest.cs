using UnityEngine;

public class ServerInfoTest : MonoBehaviour {

    /// <summary>
    /// Taken from this object in Start and not used anywhere else.
    /// </summary>
    UILabel label;

	// Use this for initialization
	void Start () 
    {
        label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
    {
    }
}
