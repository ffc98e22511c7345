namespace Common
{
	/// <summary>
	/// A card's value type (tbl_card.card_value_type) as the battle reads it.
	/// </summary>
	public enum ETCGCardValueType
	{
		ATK = 0,
	}
}
