/*
 * Base for site searches over one entity type. It holds a full-text search object supplied by the
 * subclass constructor and exposes that object's id list, hit count and word stems. Subclasses and
 * GetCount set FTSearch.Input before asking it for results or a count. GetWordContext cuts short
 * snippets around matched word stems out of found texts, shaped by ContextLength, MaxContexts and
 * WordRegExpReplace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using DataLayer;

namespace WebSiteSearch
{

	/// <summary>
    /// Inherit from <see cref="Search{T}"/> to implement custom WebSite search.
    /// </summary>
    public abstract class Search<T>
	{

		#region Fields

        private byte maxContexts;
        private string wordRegExpReplace;
        private byte contextLength;
        private DataLayer.FullTextSearch.FullTextSearch fTSearch;
        
		#endregion

		#region Constructors

        /// <summary>
        /// Creates instance of current class.
        /// </summary>
        /// <param name="fts">Instance of inherited <see cref="FullTextSearch"/>.</param>
        public Search(DataLayer.FullTextSearch.FullTextSearch fts)
        {
            FTSearch = fts;
        }

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets maximum word contexts.
        /// </summary>
        public byte MaxContexts
        {
            get { return maxContexts; }
            set { maxContexts = value; }
        }

        /// <summary>
        /// Gets or sets replace expresion for found words.
        /// </summary>
        public string WordRegExpReplace
        {
            get { return wordRegExpReplace; }
            set { wordRegExpReplace = value; }
        }

        /// <summary>
        /// Gets or sets length of word context.
        /// </summary>
        public byte ContextLength
        {
            get { return contextLength; }
            set { contextLength = value; }
        }

        /// <summary>
        /// Gets or sets instance of <see cref="FullTextSearch"/>.
        /// </summary>
        protected DataLayer.FullTextSearch.FullTextSearch FTSearch
        {
            get { return fTSearch; }
            set { fTSearch = value; }
        }

        /// <summary>
        /// Gets or sets the articles ID.
        /// </summary>
        public List<int> ArticlesID
        {
            get { return FTSearch.ArticlesID; }
            set { FTSearch.ArticlesID = value; }
        }

		#endregion

		#region Methods

        /// <summary>
        /// Do the search
        /// </summary>
        /// <param name="input"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public abstract List<T> DoSearch(string input, int startRowIndex, int maximumRows);

        /// <summary>
        /// Returns count of not all records.
        /// </summary>
        /// <param name="input">The input.</param>
        public int GetCount(string input)
        {
            // Null or empty input returns 0 without touching the search object or its stored
            // input.
            if (!string.IsNullOrEmpty(input))
            {
                FTSearch.Input = input;
                return FTSearch.Count;
            }
            else
                return 0;
        }

        private string CreateCacheKey
        {
            get
            {
                // Stems are joined with no separator and lowercased, so stems differing only in
                // case give the same key. The search type's full name keeps keys of different
                // searches apart.
                return string.Format("{0}_{1}", GetType().FullName, string.Join("", FTSearch.WordStems).ToLowerInvariant()).GetHashCode().ToString();
            }
        }

        protected string[] GetWordContext(string Input, List<string> foundText, string[] WordStems)
        {

            // ContextLength 0 turns snippets off. Input is only checked for being non-empty; the
            // text itself comes from foundText.
            if (ContextLength == 0)
                return null;
            if (WordStems != null && WordStems.Length > 0 && !string.IsNullOrEmpty(Input))
            {
                
                StringBuilder wordsRangeExpression = new StringBuilder();
                StringBuilder secondRangeExpression = new StringBuilder();
                foreach (string word in WordStems)
                {
                    if (!string.IsNullOrEmpty(word))
                    {
                        // One alternative per stem: up to ContextLength characters, the stem at a
                        // word start, then up to ContextLength characters. With ContextLength 20
                        // and stem car this is \b.{0,20}\bcar.{0,20}\b. Stems go in unescaped, so
                        // any regex metacharacter in a stem acts as pattern syntax.
                        wordsRangeExpression.AppendFormat(@"\b.{{0,{0}}}\b{1}.{{0,{0}}}\b|", ContextLength, word);
                        secondRangeExpression.AppendFormat(@"\b{0}|", word);
                    }
                }
                // Drops the trailing | left after the last alternative.
                wordsRangeExpression.Replace("|", "", wordsRangeExpression.ToString().LastIndexOf("|"), 1);
                secondRangeExpression.Replace("|", "", secondRangeExpression.ToString().LastIndexOf("|"), 1);
                
                List<string> res = new List<string>();

                foreach (string text in foundText)
                {

                    if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(wordsRangeExpression.ToString()))
                    {

                        Match m = Regex.Match(text, wordsRangeExpression.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (m.Success)
                        {
                            // The cap applies across all texts together: results collect in one
                            // list and the method returns as soon as MaxContexts snippets exist.
                            // MaxContexts 0 gives an empty array.
                            for (byte i = 0; i < MaxContexts; i++)
                            {
                                if (m.Success)
                                {
                                    string fooRes = m.Value;
                                    // Each stem occurrence in the snippet is replaced by
                                    // WordRegExpReplace, which may use $0 for the matched text;
                                    // for example <b>$0</b> wraps each hit.
                                    fooRes = Regex.Replace(fooRes, secondRangeExpression.ToString(), WordRegExpReplace, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                                    res.Add(fooRes.Trim());
                                    if (res.Count == MaxContexts)
                                        return res.ToArray();
                                    // NextMatch continues after the current match, so snippets
                                    // taken from one text do not overlap.
                                    m = m.NextMatch();
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                return res.ToArray();
            }
            else
                return null;

        }

		#endregion

	}
}
