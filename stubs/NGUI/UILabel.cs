// Replacement for NGUI: UILabel keeps its text and font.
public class UILabel : UIWidget
{
	string mText = string.Empty;

	public UIFont bitmapFont;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}
}
