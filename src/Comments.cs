using System;
using System.Linq;
using DataLayer;

/// <summary>
/// Запросы к комментариям (Comment), как Tags для тегов.
/// </summary>
public class Comments : BaseEntity
{
	public static int GetCountByContentTypeAndArticleId(ContentType type, int articleId)
	{
		string contentType = Enum.GetName(typeof(ContentType), type);
		return LinqHelper.Context.Comments.Count(c => c.ContentType == contentType && c.ArticleId == articleId);
	}

	public enum ContentType
	{
		Video
	}
}
