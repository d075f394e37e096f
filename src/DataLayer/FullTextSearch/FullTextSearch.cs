/*
 * Runs a full-text search over a named content set through stored procedures whose names each
 * subclass supplies. Setting Input normalizes the query and discards the cached word stems and
 * LIKE clause when the text changes. WordStems and Like fetch these from the database on first use
 * and cache them. DoSearch and Count send the same search parameters: the raw input, an
 * inflectional CONTAINS expression built from the stems, the LIKE clause, the content name, and an
 * optional ID filter from ArticlesID. DoSearch calls the paged search procedure and Count calls
 * the count procedure. Input must be set before either is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;


namespace DataLayer.FullTextSearch
{
    public class FullTextSearch
    {
        private string _input;
        /// <summary>
        /// Cached stems for the current _input; null means they have not been fetched yet.
        /// </summary>
        private string[] wordStems;
        /// <summary>
        /// Cached LIKE clause for the current _input; null or empty makes Like rebuild it.
        /// </summary>
        private string _like;

        private string _spFulltextSearchName;
        private string _spFulltextSearchCountName;
        private string _contentName;

        protected string SpFulltextSearchName
        {
            get { return _spFulltextSearchName; }
            set { _spFulltextSearchName = value; }
        }

        protected string ContentName
        {
            get { return _contentName; }
            set { _contentName = value; }
        }

        protected string SpFulltextSearchCountName
        {
            get { return _spFulltextSearchCountName; }
            set { _spFulltextSearchCountName = value; }
        }

        /// <summary>
        /// Routine that returns the stems of the input as a single comma-separated string.
        /// </summary>
        protected readonly string FUNC_GET_WORD_STEMS = "dbo.get_word_stems";

        /// <summary>
        /// Routine that lists the column names of a content set, used to build the LIKE clause.
        /// </summary>
        protected readonly string SP_FULLTEXT_COLUMNS = "dbo.sp_FTS_Columns";

        public FullTextSearch(string contentName, string spFulltextSearchName, string spFulltextSearchCountName)
        {
            ContentName = contentName;
            SpFulltextSearchName = spFulltextSearchName;
            SpFulltextSearchCountName = spFulltextSearchCountName;
            // Starts empty, so no filteredID parameter is sent unless the caller fills this list.
            ArticlesID = new List<int>();
        }

        public string Input
        {
            set 
            {
                // Null or empty values are ignored and the previous input is kept.
                if (!String.IsNullOrEmpty(value))
                {
                    // Trims the value and collapses any run of two or more whitespace characters
                    // to one space, e.g. "  red   car " becomes "red car".
                    string input = Regex.Replace(value.Trim(), @"\s{2,}", " ");
                    // Основы слов и условие like прежнего запроса к новому не подходят.
                    if (input != _input)
                    {
                        wordStems = null;
                        _like = null;
                    }
                    _input = input;
                }
            }
            get { return _input; }
        }

        private List<int> articlesID;
        public List<int> ArticlesID
        {
            get { return articlesID; }
            set { articlesID = value; }
        }

        /// <summary>
        /// Converts the zero-based startRowIndex into a one-based inclusive range, e.g. start 0
        /// with 10 rows sends start=1 and end=10. It returns a new list and leaves ArticlesID
        /// unchanged.
        /// </summary>
        public List<int> DoSearch(int startRowIndex, int maximumRows)
        {
            if (String.IsNullOrEmpty(Input) || startRowIndex<0 || maximumRows<0)
                throw new ArgumentException("Не сработало:  if (string.IsNullOrEmpty(Input) || startRowIndex<0  || maximumRows<0)");
            

            // When no stems are available the expression is "$".
            string contains = CreateInflectionalContains(WordStems);

            List<SqlParameter> listSqlParameter = new List<SqlParameter>();
            listSqlParameter.Add(new SqlParameter("content", ContentName));
            listSqlParameter.Add(new SqlParameter("freetext", Input));
            listSqlParameter.Add(new SqlParameter("contains", contains));
            listSqlParameter.Add(new SqlParameter("like", Like));
            listSqlParameter.Add(new SqlParameter("start", startRowIndex + 1));
            listSqlParameter.Add(new SqlParameter("end", startRowIndex + maximumRows));

            if (ArticlesID.Count() > 0)
            {
                // The filter IDs are joined with commas, e.g. [3, 7] becomes "3,7".
                listSqlParameter.Add(new SqlParameter("filteredID", string.Join(",", ArticlesID.Select(x => Convert.ToString(x)).ToArray())));
            }


            SqlParameter[] sqlParameters = new SqlParameter[listSqlParameter.Count];
            listSqlParameter.CopyTo(sqlParameters, 0);
            using (IDataReader dataReader = Db.ExecuteReader(SpFulltextSearchName, CommandType.StoredProcedure, sqlParameters))
            {
                List<int> articlesID = new List<int>();
                while (dataReader.Read())
                {
                    // The article ID is read from the third column (ordinal 2) of each result row.
                    int id = Convert.ToInt32(dataReader.GetValue(2));
                    articlesID.Add(id);
                }
                return articlesID;
            }
        }


        /// <summary>
        /// Sends the same parameters as DoSearch except start and end. It returns the first column
        /// of the first row, or 0 when there are no rows. Each read queries the database.
        /// </summary>
        public int Count
        {
            get
            {
                if (String.IsNullOrEmpty(Input))
                    throw new ArgumentException("не надо делать лишних вызовов базы");

                List<SqlParameter> listSqlParameter = new List<SqlParameter>();
                listSqlParameter.Add(new SqlParameter("contains", CreateInflectionalContains(WordStems)));
                listSqlParameter.Add(new SqlParameter("freetext", Input));
                listSqlParameter.Add(new SqlParameter("like", Like));
                listSqlParameter.Add(new SqlParameter("content", ContentName));

                if (ArticlesID.Count() > 0)
                {
                    listSqlParameter.Add(new SqlParameter("filteredID", string.Join(",", ArticlesID.Select(x => Convert.ToString(x)).ToArray())));
                }


                SqlParameter[] sqlParameters = new SqlParameter[listSqlParameter.Count];
                listSqlParameter.CopyTo(sqlParameters, 0);
                using (IDataReader dataReader = Db.ExecuteReader(SpFulltextSearchCountName, CommandType.StoredProcedure, sqlParameters))
                {
                    while (dataReader.Read())
                    {
                        int id = Convert.ToInt32(dataReader.GetValue(0));
                        return id;
                    }
                }
                return 0;
            }
        }


        public string[] WordStems
        {
            get
            {
                // A null or empty cache is refetched, so an input that yields no stems is queried
                // again on every access.
                if (wordStems == null || wordStems.Length == 0)
                {
                    if (!String.IsNullOrEmpty(Input))
                    {
                        using (IDataReader dataReader = Db.ExecuteReader(FUNC_GET_WORD_STEMS, System.Data.CommandType.StoredProcedure,
                                                        new SqlParameter("freetext", Input.Trim()),
                                                        new SqlParameter("splitSymbol", " ")))
                        {
                            while (dataReader.Read())
                            {
                                // Only the first row is read. An empty string leaves wordStems
                                // unchanged, normally null.
                                string sw = dataReader.GetString(0);
                                if (!String.IsNullOrEmpty(sw))
                                    wordStems = sw.Split(',');
                                return wordStems;
                            }
                        }

                    }
                        
                }
                return wordStems;
            }
           
        }

        

       

        /// <summary>
        /// Joins the stems with "and", e.g. ["run","car"] gives " formsof (inflectional,run) and
        /// formsof (inflectional,car)  " once the trailing "and" is removed. A null or empty array
        /// gives "$".
        /// </summary>
        private string CreateInflectionalContains(string[] wordStems)
        {
            if (wordStems!=null && wordStems.Length>0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (string word in wordStems)
                {
                    if (!String.IsNullOrEmpty(word))
                    {
                        stringBuilder.AppendFormat(" formsof (inflectional,{0}) and ", word);
                    }
                }
                // Finds the trailing "and" appended after the last stem, so that only it is
                // removed.
                int andPosition = stringBuilder.ToString().LastIndexOf("and");

                return stringBuilder.Replace("and", "", andPosition, 3).ToString();
            }
            else
                return "$";
            
        }

        /// <summary>
        /// For every column returned by SP_FULLTEXT_COLUMNS and every space-separated word, it adds
        /// " [col] like '% word %' ", with single quotes stripped from the word. The clauses are
        /// joined with " OR ". For example, columns Title and Body with input "red car" give four
        /// clauses.
        /// </summary>
        protected string Like
        {
            get
            {
                if (!String.IsNullOrEmpty(Input) && String.IsNullOrEmpty(_like))
                {
                    SqlParameter[] sqlParameters = { new SqlParameter("content", ContentName ) };

                    List<string> listColumnsName = new List<string>();
                    string columnName = "";

                    using (IDataReader dataReader = Db.ExecuteReader(SP_FULLTEXT_COLUMNS, CommandType.StoredProcedure, sqlParameters))
                    {
                        while (dataReader.Read())
                        {
                            columnName = dataReader.GetString(0);
                            foreach (string item in Input.Split(' '))
                            {
                                if (item.Trim().Length > 0)
                                    listColumnsName.Add(String.Format(" [{0}] like '% {1} %' ", columnName, item.Trim().Replace("'","")));
                            }
                        }
                    }
                    // If no columns come back the result is "", which is rebuilt on the next
                    // access.
                    _like = String.Join(" OR ", listColumnsName.ToArray());
                }
                return _like;
            }
        }
    }
}
