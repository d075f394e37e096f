/*
 * Concrete searches that each bind FullTextSearch to a pair of stored procedure names, one for
 * paged results and one for the total count. Each constructor takes only the content name, which
 * is passed on to both procedures.
 */
using System.Data.SqlClient;

namespace DataLayer.FullTextSearch
{
    public class VideoContentFullTextSearch : FullTextSearch
    {
        /// <summary>
        /// The count procedure receives the search procedure's parameters except start and end.
        /// </summary>
        private const string SP_FULLTEXT_SEARCH_NAME = "sp_fulltext_search_video_content";
        private const string SP_FULLTEXTSEARCH_COUNT_NAME = "sp_fulltext_search_video_content_count";

        public VideoContentFullTextSearch(string content)
            : base(content, SP_FULLTEXT_SEARCH_NAME, SP_FULLTEXTSEARCH_COUNT_NAME)
        {
        }
    }

    /// <summary>
    /// Same setup as VideoContentFullTextSearch, with its own tag-only procedure pair.
    /// </summary>
    public class VideoContentFullTextTagOnlySearch : FullTextSearch
    {
        private const string SP_FULLTEXT_SEARCH_NAME = "sp_fulltext_search_video_tag_only_content";
        private const string SP_FULLTEXTSEARCH_COUNT_NAME = "sp_fulltext_search_video_tag_only_content_count";

        public VideoContentFullTextTagOnlySearch(string content)
            : base(content, SP_FULLTEXT_SEARCH_NAME, SP_FULLTEXTSEARCH_COUNT_NAME)
        {
        }
    }

    /// <summary>
    /// Runs the tagged-content procedure pair. The optional filteredID list reaches both
    /// procedures.
    /// </summary>
    public class TaggedContentFullTextSearch : FullTextSearch
    {
        private const string SP_FULLTEXT_SEARCH_NAME = "sp_fulltext_search_tagged_content";
        private const string SP_FULLTEXTSEARCH_COUNT_NAME = "sp_fulltext_search_tagged_content_count";

        public TaggedContentFullTextSearch(string content)
            : base(content, SP_FULLTEXT_SEARCH_NAME, SP_FULLTEXTSEARCH_COUNT_NAME)
        {

        }
    }

    /// <summary>
    /// Runs the tag-only content procedure pair. Both procedures receive identical search
    /// parameters.
    /// </summary>
    public class TagggedOnlyContentFullTextSearch : FullTextSearch
    {
        private const string SP_FULLTEXT_SEARCH_NAME = "sp_fulltext_search_tag_only_content";
        private const string SP_FULLTEXTSEARCH_COUNT_NAME = "sp_fulltext_search_tag_only_content_count";

        public TagggedOnlyContentFullTextSearch(string content)
            : base(content, SP_FULLTEXT_SEARCH_NAME, SP_FULLTEXTSEARCH_COUNT_NAME)
        {

        }
    }


    /// <summary>
    /// Runs the general content procedure pair. Results are article IDs taken from the third column
    /// of each row.
    /// </summary>
    public class ContentSearch : FullTextSearch
    {
        private const string SP_FULLTEXT_SEARCH_NAME = "sp_fulltext_search_content";
        private const string SP_FULLTEXTSEARCH_COUNT_NAME = "sp_fulltext_search_content_count";

        public ContentSearch(string content)
            : base(content, SP_FULLTEXT_SEARCH_NAME, SP_FULLTEXTSEARCH_COUNT_NAME)
        {

        }
    }

}
