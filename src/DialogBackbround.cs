/*
 * Loads a dialog background prefab from an asset bundle named after the file name and parents it
 * under this object.
 */
using UnityEngine;

public class DialogBackbround : MonoBehaviour {
	
	public GameObject m_curBG;


    public void InstantiateBackground(string fileName)
    {
        if (string.IsNullOrEmpty(fileName)) {
            return;
        }

        // The first two '_' parts pick the bundle, so "a_b_c" loads "Art_DialogBG_a_b/a_b_c"; a
        // name with no '_' has no names[1] and throws.
        string[] names = fileName.Split('_');
        m_curBG = GameObject.Instantiate(AssetBundles.Data.Load("Art_DialogBG_" + names[0] + "_" + names[1] + "/" + fileName) as GameObject) as GameObject;
        m_curBG.transform.parent = transform;
        Util.InitTransform(m_curBG.transform);
    }
    

}
