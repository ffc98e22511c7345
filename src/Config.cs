/// <summary>
/// Settings shared by the deck screens.
/// </summary>
public class Config
{
	public enum eCardDeckEquip
	{
		CAN,
	}
}
