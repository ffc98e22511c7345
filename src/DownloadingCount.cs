using UnityEngine;

public class DownloadingCount : MonoBehaviour
{
	UILabel thisLabel;

	public DownloadingCount()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
		thisLabel = GetComponent<UILabel>();
		thisLabel.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Nothing is shown until OnPatchStart has set a positive step count, which avoids showing
		// "(1/0)".
		if (thisLabel != null && Patch.instance.maxStep > 0)
		{
			thisLabel.text = Util.StringFormat("({0}/{1})", Patch.instance.step, Patch.instance.maxStep);
		}
	}
}
