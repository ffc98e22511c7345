using UnityEngine;

public class AssetDatabaseTest : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
        // Load returns null when the path is missing, and Instantiate then throws.
        GameObject obj = AssetBundles.Data.Load("Art_Adventure_JR/Cube") as GameObject;

        Instantiate(obj);
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
