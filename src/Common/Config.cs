namespace Common
{
	/// <summary>
	/// Папки загружаемых пользователями файлов относительно корня сайта.
	/// </summary>
	public static class Config
	{
		public static readonly string userImagesGlobal = "/Images/";
		public static readonly string userPhotoAlbums = "PhotoAlbums/";
		public static readonly string userVideoAlbums = "/Images/VideoAlbums/";
		public static readonly string MessageBoardImages = "/Images/MessageBoard/";
	}

	public static class Consts
	{
		/// <summary>
		/// Статус "Published" сайта.
		/// </summary>
		public const int WephSiteStatusId = 119;
	}
}
