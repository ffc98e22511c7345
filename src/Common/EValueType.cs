namespace Common
{
	/// <summary>
	/// A card's value type (tbl_card.card_value_type) as the skills read it.
	/// </summary>
	public enum EValueType
	{
		Attack = 0,
		Defence = 1,
	}
}
