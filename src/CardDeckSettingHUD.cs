/// <summary>
/// The deck setting screen's display.
/// </summary>
public class CardDeckSettingHUD
{
	public enum eDeckEquipResult
	{
		SUCCESS,
	}
}
