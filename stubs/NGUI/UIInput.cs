// Replacement for NGUI: UIInput keeps the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string mValue = string.Empty;

	public string value
	{
		get { return mValue; }
		set { mValue = value ?? string.Empty; }
	}

	public string text
	{
		get { return value; }
		set { this.value = value; }
	}
}
