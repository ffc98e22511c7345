using System.Text;
using Xunit;

public class TableLoaderTests
{
	[Fact]
	public void ReadsCellsByColumnName()
	{
		TableLoader loader = Singleton<TableLoader>.Instance;
		loader.LoadTable(Encoding.UTF8.GetBytes("\uFEFFText_id\tText_en\tText_kr\r\nPopup_00005\tOK\t확인\r\nPopup_00012\t\r\n"));

		Assert.Equal(2, loader.GetLength());
		Assert.Equal("Popup_00005", loader.GetString("Text_id", 0));
		Assert.Equal("확인", loader.GetString("Text_kr", 0));
		Assert.Equal("", loader.GetString("Text_en", 1));
		Assert.Equal("", loader.GetString("Text_kr", 1));
		Assert.Null(loader.GetString("Text_ge", 0));

		loader.Clear();
		Assert.Equal(0, loader.GetLength());
	}
}
