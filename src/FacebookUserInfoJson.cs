/// <summary>
/// Shape of the SDK's user info JSON: id, name and picture.data.
/// </summary>
public class FacebookUserInfoJson
{
	public class PictureData
	{
		public string is_silhouette;

		public string url;
	}

	public class Picture
	{
		public PictureData data;
	}

	public string id;

	public string name;

	public Picture picture;
}
