/// <summary>
/// The values of the common value design table, by key.
/// </summary>
public class DesignCommonValue : Singleton<DesignCommonValue>
{
	public int GetValue(Common.ECommonValue key)
	{
		return Singleton<DesignTable>.Instance.LoadedObjects.common_value.ids[(uint)key].value;
	}
}
