/// <summary>
/// Loads the shipped text tables; Reload reads them again, e.g. for a changed language.
/// </summary>
public class TableManager : Singleton<TableManager>
{
	public void Load()
	{
		Singleton<TableServiceText>.Instance.Load();
		Singleton<TableFontData>.Instance.Load();
	}

	public void Reload()
	{
		Load();
	}
}
