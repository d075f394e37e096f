/*
 * Declares article kinds and a read-only contract for an article's id, texts, link templates,
 * image, kind and publish date.
 */
using System;

/// <summary>
/// Each nonzero value is a single bit (1, 2, 8, 16, 32), and Unknown is 0.
/// </summary>
public enum ArticleType
{
    Unknown = 0,
    Action = 1,
    ArticleAndReview = 2,
    ExpertsCouncil = 8,
    News = 16,
    PddNews = 32
}

public interface IRssArticle
{
    int Id { get; }
    String Title { get; }
    String Category { get; }
    String LinkTemplate { get; }
    String PDALinkTemplate { get; }
    String CategoryLink { get; }
    String PreviewImage { get; }
    String Description { get; }
    ArticleType ArticleType { get; }
    DateTime PubDate { get; }
}
