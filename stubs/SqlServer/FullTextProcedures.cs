// Stand-in for the CMS database's full-text search procedures (SQL Server full-text search, CONTAINS/FREETEXT and
// the stemmer are not to be had on SQLite): dbo.get_word_stems, dbo.sp_FTS_Columns and the
// sp_fulltext_search_[tagged_|tag_only_|video_|video_tag_only_]content[_count] procedures that
// src/DataLayer/FullTextSearch calls, doing the search over the stand-in database. The full-text indexed columns
// of each content table are the rows of FULLTEXT_INDEX_COLUMN (stubs/qp-schema.sql); an item's tags are the items
// of the tag content linked to it; a video counts only once its file is processed.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Stubs.SqlServer
{
	internal static class FullTextProcedures
	{
		private const int TagContent = 336;
		private const string ProcessedColumn = "Файл обработан";
		private static readonly Regex Word = new Regex(@"\w+");
		private static readonly Regex FormsOf = new Regex(@"formsof\s*\(\s*inflectional\s*,\s*([^)]*?)\s*\)", RegexOptions.IgnoreCase);
		// Inflectional endings of Russian (nouns, adjectives, verbs) and English, longest first.
		private static readonly string[] Endings = new[]
		{
			"иями", "ями", "ами", "ого", "его", "ому", "ему", "ыми", "ими", "ых", "их", "иях", "ях", "ах", "ов", "ев", "ей", "ой", "ый", "ий",
			"ая", "яя", "ое", "ее", "ие", "ые", "ом", "ем", "ам", "ям", "ую", "юю", "ью", "ия", "ья", "ть", "ет", "ют", "ут", "ит", "ат", "ят",
			"а", "я", "о", "е", "ы", "и", "у", "ю", "ь", "й", "ing", "ies", "es", "ed", "s"
		}.OrderByDescending(e => e.Length).ToArray();

		internal static void Register()
		{
			SqlServerStandInFactory.RegisterProcedure("get_word_stems", (c, a) => Table("STEMS", new object[] { WordStems(Text(a, "freetext"), Text(a, "splitSymbol")) }));
			SqlServerStandInFactory.RegisterProcedure("sp_FTS_Columns", (c, a) => Table("COLUMN_NAME", IndexedColumns(c, TableOf(a)).ToArray<object>()));
			Register("content", false, false, false);
			Register("tagged_content", true, false, false);
			Register("tag_only_content", true, true, false);
			Register("video_content", true, false, true);
			Register("video_tag_only_content", true, true, true);
		}

		/// <summary>The search returns ROW_NUMBER, RANK and the item id (the caller reads column 2) for rows @start..@end; the count, one number.</summary>
		private static void Register(string name, bool tags, bool tagsOnly, bool processedOnly)
		{
			SqlServerStandInFactory.RegisterProcedure("sp_fulltext_search_" + name, (c, a) =>
			{
				DataTable page = new DataTable();
				page.Columns.Add("ROW_NUMBER", typeof(int));
				page.Columns.Add("RANK", typeof(int));
				page.Columns.Add("CONTENT_ITEM_ID", typeof(int));
				int start = a.ContainsKey("start") ? Convert.ToInt32(a["start"], CultureInfo.InvariantCulture) : 1;
				int end = a.ContainsKey("end") ? Convert.ToInt32(a["end"], CultureInfo.InvariantCulture) : int.MaxValue;
				int row = 0;
				foreach (KeyValuePair<int, int> found in Search(c, a, tags, tagsOnly, processedOnly))
					if (++row >= start && row <= end)
						page.Rows.Add(row, found.Value, found.Key);
				return page;
			});
			SqlServerStandInFactory.RegisterProcedure("sp_fulltext_search_" + name + "_count", (c, a) => Table("COUNT", new object[] { Search(c, a, tags, tagsOnly, processedOnly).Count }));
		}

		/// <summary>
		/// The items (id, rank) that hold any of the terms of @contains (the words of @freetext when it has none) as the
		/// start of a word of their indexed columns or tags, or that meet @like; best rank (most terms) first, then the
		/// newest. @filteredID, a list of ids, narrows the search to them.
		/// </summary>
		private static List<KeyValuePair<int, int>> Search(DbConnection connection, IDictionary<string, object> arguments, bool tags, bool tagsOnly, bool processedOnly)
		{
			string table = TableOf(arguments);
			List<string> terms = FormsOf.Matches(Text(arguments, "contains")).Cast<Match>().Select(m => m.Groups[1].Value.ToLowerInvariant()).ToList();
			if (terms.Count == 0)
				terms = Words(Text(arguments, "freetext")).ToList();
			HashSet<int> filter = Text(arguments, "filteredID").Length == 0 ? null
				: new HashSet<int>(Text(arguments, "filteredID").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s.Trim(), CultureInfo.InvariantCulture)));

			Dictionary<int, List<string>> texts = new Dictionary<int, List<string>>();
			List<string> columns = tagsOnly ? new List<string>() : IndexedColumns(connection, table);
			foreach (object[] row in Sql.Rows(connection, "SELECT CONTENT_ITEM_ID" + string.Join("", columns.Select(n => ", [" + n + "]"))
				+ " FROM " + table + (processedOnly ? " WHERE [" + ProcessedColumn + "] = 1" : "")))
			{
				int id = Convert.ToInt32(row[0], CultureInfo.InvariantCulture);
				if (filter == null || filter.Contains(id))
					texts[id] = row.Skip(1).Select(v => v as string).Where(v => v != null).ToList();
			}
			if (tags)
			{
				List<string> tagColumns = IndexedColumns(connection, "CONTENT_" + TagContent);
				foreach (object[] row in Sql.Rows(connection, "SELECT l.ITEM_ID" + string.Join("", tagColumns.Select(n => ", t.[" + n + "]"))
					+ " FROM ITEM_LINK l JOIN CONTENT_" + TagContent + " t ON t.CONTENT_ITEM_ID = l.LINKED_ITEM_ID"))
				{
					List<string> text;
					if (texts.TryGetValue(Convert.ToInt32(row[0], CultureInfo.InvariantCulture), out text))
						text.AddRange(row.Skip(1).Select(v => v as string).Where(v => v != null));
				}
			}
			HashSet<int> liked = new HashSet<int>();
			if (!tagsOnly && Text(arguments, "like").Trim().Length > 0)
				foreach (object[] row in Sql.Rows(connection, "SELECT CONTENT_ITEM_ID FROM " + table + " WHERE " + Text(arguments, "like")))
					liked.Add(Convert.ToInt32(row[0], CultureInfo.InvariantCulture));

			return texts.Select(t =>
				{
					HashSet<string> words = new HashSet<string>(t.Value.SelectMany(Words));
					int rank = terms.Count(term => words.Any(w => w.StartsWith(term, StringComparison.Ordinal)));
					return new KeyValuePair<int, int>(t.Key, liked.Contains(t.Key) ? Math.Max(rank, 1) : rank);
				})
				.Where(r => r.Value > 0).OrderByDescending(r => r.Value).ThenByDescending(r => r.Key).ToList();
		}

		/// <summary>The stems of the words of the text, comma-separated: each word lower-cased, less its inflectional ending.</summary>
		private static string WordStems(string text, string splitSymbol)
		{
			string[] parts = splitSymbol.Length == 0 ? new[] { text } : text.Split(new[] { splitSymbol }, StringSplitOptions.RemoveEmptyEntries);
			return string.Join(",", parts.SelectMany(Words).Select(Stem).Distinct());
		}

		private static string Stem(string word)
		{
			string ending = Endings.FirstOrDefault(e => word.EndsWith(e, StringComparison.Ordinal) && word.Length - e.Length >= 3);
			return ending == null ? word : word.Substring(0, word.Length - ending.Length);
		}

		private static IEnumerable<string> Words(string text)
		{
			return Word.Matches(text.ToLowerInvariant()).Cast<Match>().Select(m => m.Value);
		}

		/// <summary>The table that @content names (content_NNN).</summary>
		private static string TableOf(IDictionary<string, object> arguments)
		{
			Match m = Regex.Match(Text(arguments, "content"), @"^\s*(?:dbo\.)?\[?content_(\d+)\]?\s*$", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new ArgumentException("@content must name a content table (content_NNN): " + Text(arguments, "content"));
			return "CONTENT_" + m.Groups[1].Value;
		}

		private static List<string> IndexedColumns(DbConnection connection, string table)
		{
			return Sql.Rows(connection, "SELECT COLUMN_NAME FROM FULLTEXT_INDEX_COLUMN WHERE TABLE_NAME = @p0", table).Select(r => (string)r[0]).ToList();
		}

		private static string Text(IDictionary<string, object> arguments, string name)
		{
			object value;
			return arguments.TryGetValue(name, out value) && value != null && !(value is DBNull) ? Convert.ToString(value, CultureInfo.InvariantCulture) : "";
		}

		private static DataTable Table(string column, object[] values)
		{
			DataTable table = new DataTable();
			table.Columns.Add(column, values.Length > 0 ? values[0].GetType() : typeof(string));
			foreach (object value in values)
				table.Rows.Add(value);
			return table;
		}
	}
}
