// Stand-in for SQL Server for this project (runs T-SQL on SQLite): turns the T-SQL that LINQ to SQL
// (SQL Server 2008 dialect) and the library's own code send into SQLite statements. Only the dialect
// bits actually met are translated; string literals are set aside first so no rewrite touches them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs.SqlServer
{
	internal sealed class TSqlBatch
	{
		private const char Open = '\u0001', Close = '\u0002';
		private static readonly Regex Literal = new Regex(@"(?:\bN)?'(?:[^']|'')*'", RegexOptions.IgnoreCase);
		private static readonly Regex Placeholder = new Regex("\u0001(\\d+)\u0002");
		private static readonly Regex StatementBreak = new Regex(@";|\n\s*\n(?=\s*(?:SELECT|INSERT|UPDATE|DELETE|DECLARE|SET|EXEC|EXECUTE|IF|CREATE|DROP)\b)", RegexOptions.IgnoreCase);
		private static readonly Regex Paren = new Regex(@"[()]");
		private static readonly Regex Block = new Regex(@"[()]|(?<!\[)\b(?:CASE|BEGIN(?!\s*(?:;|$|TRAN|DEFERRED|IMMEDIATE|EXCLUSIVE))|END(?!\s+TRAN))\b(?!\])", RegexOptions.IgnoreCase);
		private static readonly Regex Functions = new Regex(@"\b(CONVERT|CAST|DATEPART|DATEADD|DATEDIFF|CHARINDEX|LEN|DATALENGTH|LEFT|RIGHT|NEWID|GETDATE|GETUTCDATE|SYSDATETIME|SCOPE_IDENTITY)\s*\(", RegexOptions.IgnoreCase);
		private static readonly Regex Top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(([^()]+)\)|(\d+|@\w+))", RegexOptions.IgnoreCase);
		private static readonly Regex Parameter = new Regex(@"@\w+");
		private static readonly Regex Comma = new Regex(","), Pipes = new Regex(@"\|\|");
		private static readonly Regex OrderBy = new Regex(@"\bORDER\s+BY\b", RegexOptions.IgnoreCase), OrderByEnd = new Regex(@"\G(?:LIMIT|OFFSET|UNION|FOR|OPTION)\b", RegexOptions.IgnoreCase);
		private static readonly Regex EscapedBracketName = new Regex(@"\[((?:[^\]]|\]\])*\]\](?:[^\]]|\]\])*)\]");
		private static readonly string[] StringFunctions = { "SUBSTR", "LOWER", "UPPER", "LTRIM", "RTRIM", "TRIM", "REPLACE" };
		private static readonly Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ISNULL", "IFNULL" }, { "SUBSTRING", "SUBSTR" }, { "COUNT_BIG", "COUNT" }
		};
		private static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "year", "%Y" }, { "yy", "%Y" }, { "yyyy", "%Y" }, { "month", "%m" }, { "mm", "%m" }, { "m", "%m" },
			{ "day", "%d" }, { "dd", "%d" }, { "d", "%d" }, { "dayofyear", "%j" }, { "dy", "%j" }, { "y", "%j" },
			{ "hour", "%H" }, { "hh", "%H" }, { "minute", "%M" }, { "mi", "%M" }, { "n", "%M" },
			{ "second", "%S" }, { "ss", "%S" }, { "s", "%S" }, { "week", "%W" }, { "wk", "%W" }, { "ww", "%W" },
			{ "weekday", "%w" }, { "dw", "%w" }, { "millisecond", "%f" }, { "ms", "%f" }
		};

		private readonly List<string> literals = new List<string>();
		private readonly string text;

		/// <summary>Sets the string literals of <paramref name="sql"/> aside (N'...' becomes '...').</summary>
		public TSqlBatch(string sql)
		{
			text = Literal.Replace(sql, m => Lit(m.Value.StartsWith("N", StringComparison.OrdinalIgnoreCase) ? m.Value.Substring(1) : m.Value));
		}

		/// <summary>The statements of the batch, literals still set aside.</summary>
		public IEnumerable<string> Statements
		{
			get { return SplitTop(text, StatementBreak).Select(s => s.Trim()).Where(s => s.Length > 0); }
		}

		public string Restore(string s)
		{
			return Placeholder.Replace(s, m => literals[int.Parse(m.Groups[1].Value)]);
		}

		/// <summary>The value of a set-aside string literal, or null if <paramref name="s"/> is not one.</summary>
		public string LiteralValue(string s)
		{
			Match m = Placeholder.Match(s.Trim());
			if (!m.Success || m.Length != s.Trim().Length)
				return null;
			string quoted = literals[int.Parse(m.Groups[1].Value)];
			return quoted.Substring(1, quoted.Length - 2).Replace("''", "'");
		}

		/// <summary>Rewrites one statement to SQLite; <paramref name="isString"/> tells whether a parameter holds a string.</summary>
		public string Translate(string statement, Func<string, bool> isString)
		{
			string s = Regex.Replace(statement, @"\[dbo\]\.|\bdbo\.|\bWITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
			// [a]]b] (']]' escapes ']' inside a bracketed name, as in LINQ to SQL's aliases of "[Name]" columns) becomes "a]b".
			s = EscapedBracketName.Replace(s, m => "\"" + m.Groups[1].Value.Replace("]]", "]").Replace("\"", "\"\"") + "\"");
			s = Regex.Replace(s, @"@@IDENTITY\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"@@ROWCOUNT\b", "changes()", RegexOptions.IgnoreCase);
			// @@DATEFIRST is fixed at 7 (Sunday first) here. SQL Server takes it from SET
			// DATEFIRST or the session language, so under another setting it returns something
			// else.
			s = Regex.Replace(s, @"@@DATEFIRST\b", "7", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"\b(ISNULL|SUBSTRING|COUNT_BIG)\s*\(", m => Renames[m.Groups[1].Value] + "(", RegexOptions.IgnoreCase);
			s = RewriteIfNotExists(s);
			s = RewriteFunctions(s);
			s = RewriteTop(s);
			s = Regex.Replace(s, @"\bOFFSET\s+(\S+)\s+ROWS?(?:\s+FETCH\s+(?:NEXT|FIRST)\s+(\S+)\s+ROWS?\s+ONLY)?", m => "LIMIT " + (m.Groups[2].Success ? m.Groups[2].Value : "-1") + " OFFSET " + m.Groups[1].Value, RegexOptions.IgnoreCase);
			s = CollateOrderBy(s);
			return RewriteConcatenation(s, isString);
		}

		/// <summary>
		/// ORDER BY a, b DESC becomes ORDER BY a COLLATE SQLSERVER, b COLLATE SQLSERVER DESC, so that text sorts as in SQL
		/// Server's case-insensitive collations (SqlServerCollation; a collation does not touch numbers).
		/// </summary>
		private static string CollateOrderBy(string s)
		{
			for (Match m = OrderBy.Match(s); m.Success; m = OrderBy.Match(s, m.Index + m.Length))
			{
				int start = m.Index + m.Length, end = start;
				for (int depth = 0; end < s.Length; end++)
				{
					depth += s[end] == '(' ? 1 : s[end] == ')' ? -1 : 0;
					if (depth < 0 || depth == 0 && (s[end] == ';' || char.IsWhiteSpace(s[end - 1]) && OrderByEnd.IsMatch(s, end)))
						break;
				}
				IEnumerable<string> items = SplitTop(s.Substring(start, end - start), Comma).Select(item =>
					Regex.Replace(item.Trim(), @"^(?!.*\bCOLLATE\b)(.*?)(\s+(?:ASC|DESC))?$", "$1 COLLATE SQLSERVER$2", RegexOptions.IgnoreCase | RegexOptions.Singleline));
				s = s.Substring(0, start) + " " + string.Join(", ", items) + (end < s.Length && s[end] != ')' ? " " : "") + s.Substring(end);
			}
			return s;
		}

		/// <summary>IF NOT EXISTS (query) INSERT INTO t [(columns)] VALUES (values) becomes INSERT INTO t [(columns)] SELECT values WHERE NOT EXISTS (query).</summary>
		private static string RewriteIfNotExists(string s)
		{
			Match m = Regex.Match(s, @"^\s*IF\s+NOT\s+EXISTS\s*\(", RegexOptions.IgnoreCase);
			if (!m.Success)
				return s;
			int open = m.Index + m.Length - 1, close = MatchingParen(s, open);
			Match insert = Regex.Match(s.Substring(close + 1), @"^\s*(INSERT\s+INTO\s+[^(]+?(?:\([^()]*\))?)\s*VALUES\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (!insert.Success)
				throw new NotSupportedException("IF NOT EXISTS is translated only before INSERT ... VALUES: " + s);
			return insert.Groups[1].Value + " SELECT " + insert.Groups[2].Value + " WHERE NOT EXISTS " + s.Substring(open, close - open + 1);
		}

		private string Lit(string quoted)
		{
			literals.Add(quoted);
			return Open + (literals.Count - 1).ToString() + Close;
		}

		private string RewriteFunctions(string s)
		{
			StringBuilder sb = new StringBuilder();
			int pos = 0;
			for (Match m = Functions.Match(s); m.Success; m = Functions.Match(s, pos))
			{
				int open = m.Index + m.Length - 1, close = MatchingParen(s, open);
				List<string> args = SplitTop(s.Substring(open + 1, close - open - 1), Comma).Select(a => RewriteFunctions(a).Trim()).ToList();
				sb.Append(s, pos, m.Index - pos).Append(Function(m.Groups[1].Value.ToUpperInvariant(), args));
				pos = close + 1;
			}
			return sb.Append(s, pos, s.Length - pos).ToString();
		}

		private string Function(string name, List<string> a)
		{
			switch (name)
			{
				case "CONVERT":
					// CONVERT's optional third argument, the style, is dropped here.
					// CONVERT(varchar, x, 104) therefore gives the same text as with no style,
					// while SQL Server formats the value by that style.
					return ConvertTo(a[0], a[1]);
				case "CAST":
					Match m = Regex.Match(a[0], @"^(.*)\s+AS\s+([\w\s]+(?:\([^()]*\))?)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
					return ConvertTo(m.Groups[2].Value, m.Groups[1].Value);
				case "DATEPART":
					return DatePart(a[0], a[1]);
				case "DATEADD":
					return DateAdd(a[0], a[1], a[2]);
				case "DATEDIFF":
					return DateDiff(a[0], a[1], a[2]);
				case "CHARINDEX":
					if (a.Count == 2)
						return "INSTR(" + a[1] + ", " + a[0] + ")";
					string found = "INSTR(SUBSTR(" + a[1] + ", " + a[2] + "), " + a[0] + ")";
					return "(CASE WHEN " + found + " > 0 THEN " + found + " + (" + a[2] + ") - 1 ELSE 0 END)";
				case "LEN":
					return "LENGTH(RTRIM(" + a[0] + "))";
				case "DATALENGTH":
					// The character count is always doubled. That matches SQL Server only for
					// nvarchar text; for varchar SQL Server counts one byte per character, and for
					// numbers or binary values it gives their storage size.
					return "(LENGTH(" + a[0] + ") * 2)";
				case "LEFT":
					return "SUBSTR(" + a[0] + ", 1, " + a[1] + ")";
				case "RIGHT":
					return "SUBSTR(" + a[0] + ", -(" + a[1] + "))";
				case "NEWID":
					// This yields 32 lowercase hex digits without hyphens. SQL Server's NEWID
					// gives a uniqueidentifier written in the 8-4-4-4-12 form.
					return "lower(hex(randomblob(16)))";
				case "SCOPE_IDENTITY":
					return "last_insert_rowid()";
				case "GETUTCDATE":
					return "strftime(" + Lit("'%Y-%m-%d %H:%M:%f'") + ", " + Lit("'now'") + ")";
				default:
					return "strftime(" + Lit("'%Y-%m-%d %H:%M:%f'") + ", " + Lit("'now'") + ", " + Lit("'localtime'") + ")";
			}
		}

		private string ConvertTo(string type, string value)
		{
			string t = Regex.Replace(type, @"\(.*\)", "").Trim().ToLowerInvariant();
			switch (t)
			{
				case "date":
					return "strftime(" + Lit("'%Y-%m-%d 00:00:00.000'") + ", " + value + ")";
				case "datetime": case "datetime2": case "smalldatetime":
					return "strftime(" + Lit("'%Y-%m-%d %H:%M:%f'") + ", " + value + ")";
				case "int": case "bigint": case "smallint": case "tinyint": case "bit":
					return "CAST(" + value + " AS INTEGER)";
				case "float": case "real":
					return "CAST(" + value + " AS REAL)";
				case "decimal": case "numeric": case "money": case "smallmoney":
					return "CAST(" + value + " AS NUMERIC)";
				default:
					return "CAST(" + value + " AS TEXT)";
			}
		}

		private static string Unit(string function, string unit)
		{
			string format;
			if (!DateParts.TryGetValue(unit, out format))
				throw new NotSupportedException(function + "(" + unit + ", ...) is not translated to SQLite.");
			return format;
		}

		private string DatePart(string unit, string value)
		{
			string format = Unit("DATEPART", unit);
			if (format == "%f")
				return "CAST(substr(strftime(" + Lit("'%f'") + ", " + value + "), 4) AS INTEGER)";
			// For week, SQLite's %W starts weeks on Monday and numbers the days before the first
			// Monday as week 0. SQL Server makes the week holding January 1 week 1 and starts
			// weeks on the DATEFIRST day, so the two can disagree.
			return "(CAST(strftime(" + Lit("'" + format + "'") + ", " + value + ") AS INTEGER)" + (format == "%w" ? " + 1)" : ")");
		}

		private string DateAdd(string unit, string amount, string value)
		{
			string modifier;
			switch (Unit("DATEADD", unit))
			{
				case "%Y": modifier = "(" + amount + ") || " + Lit("' years'"); break;
				// SQLite rolls an overflowing day forward: January 31 plus 1 month gives March 2
				// or 3. SQL Server's DATEADD clamps to the month's last day, giving February 28 or
				// 29.
				case "%m": modifier = "(" + amount + ") || " + Lit("' months'"); break;
				case "%W": modifier = "((" + amount + ") * 7) || " + Lit("' days'"); break;
				case "%H": modifier = "(" + amount + ") || " + Lit("' hours'"); break;
				case "%M": modifier = "(" + amount + ") || " + Lit("' minutes'"); break;
				case "%S": modifier = "(" + amount + ") || " + Lit("' seconds'"); break;
				case "%f": modifier = "((" + amount + ") / 1000.0) || " + Lit("' seconds'"); break;
				default: modifier = "(" + amount + ") || " + Lit("' days'"); break;
			}
			return "strftime(" + Lit("'%Y-%m-%d %H:%M:%f'") + ", " + value + ", " + modifier + ")";
		}

		private string DateDiff(string unit, string from, string to)
		{
			Func<string, string, string> span = (truncate, factor) =>
				"CAST(ROUND((julianday(strftime(" + Lit("'" + truncate + "'") + ", " + to + ")) - julianday(strftime(" + Lit("'" + truncate + "'") + ", " + from + "))) * " + factor + ") AS INTEGER)";
			switch (Unit("DATEDIFF", unit))
			{
				case "%Y": return "(" + DatePart("year", to) + " - " + DatePart("year", from) + ")";
				case "%m": return "((" + DatePart("year", to) + " - " + DatePart("year", from) + ") * 12 + " + DatePart("month", to) + " - " + DatePart("month", from) + ")";
				// DATEDIFF(week) here is whole days divided by 7. SQL Server counts the week
				// boundaries crossed, so Saturday to the next day's Sunday gives 0 here and 1
				// there.
				case "%W": return "(" + span("%Y-%m-%d", "1") + " / 7)";
				case "%H": return span("%Y-%m-%d %H:00:00", "24");
				case "%M": return span("%Y-%m-%d %H:%M:00", "1440");
				case "%S": return span("%Y-%m-%d %H:%M:%S", "86400");
				case "%f": return span("%Y-%m-%d %H:%M:%f", "86400000");
				default: return span("%Y-%m-%d", "1");
			}
		}

		/// <summary>SELECT [DISTINCT] TOP (n) ... becomes SELECT [DISTINCT] ... LIMIT n at the end of that SELECT.</summary>
		private static string RewriteTop(string s)
		{
			for (Match m = Top.Match(s); m.Success; m = Top.Match(s))
			{
				string count = m.Groups[2].Success ? m.Groups[2].Value.Trim() : m.Groups[3].Value;
				int end = m.Index + m.Length, depth = 0;
				for (; end < s.Length && depth >= 0; end++)
					depth += s[end] == '(' ? 1 : s[end] == ')' ? -1 : 0;
				if (depth < 0)
					end--;
				s = s.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + s.Substring(m.Index + m.Length, end - m.Index - m.Length).TrimEnd()
					+ " LIMIT " + count + s.Substring(end);
			}
			return s;
		}

		/// <summary>
		/// a + b becomes a || b where an operand is surely a string: a literal, a string parameter,
		/// a CAST(... AS TEXT) or string function, a group already joined by ||, or the next link of such a chain.
		/// </summary>
		private string RewriteConcatenation(string s, Func<string, bool> isString)
		{
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '+')
					continue;
				int leftStart = OperandStart(s, i);
				string left = s.Substring(leftStart, i - leftStart).Trim();
				string right = s.Substring(i + 1, OperandEnd(s, i + 1) - i - 1).Trim();
				bool chained = s.Substring(0, leftStart).TrimEnd().EndsWith("||");
				if (chained || IsStringOperand(left, isString) || IsStringOperand(right, isString))
				{
					s = s.Substring(0, i) + "||" + s.Substring(i + 1);
					i++;
				}
			}
			return s;
		}

		private bool IsStringOperand(string operand, Func<string, bool> isString)
		{
			if (operand.Length == 0)
				return false;
			if (operand[0] == Open)
				return true;
			if (operand[0] == '@')
				return isString(operand);
			Match f = Regex.Match(operand, @"^(\w*)\s*\((.*)\)$", RegexOptions.Singleline);
			if (!f.Success)
				return false;
			string name = f.Groups[1].Value.ToUpperInvariant();
			if (name == "CAST")
				return Regex.IsMatch(operand, @"\bAS\s+TEXT\s*\)$", RegexOptions.IgnoreCase);
			if (name.Length == 0)
				return SplitTop(f.Groups[2].Value, Pipes).Count() > 1 || IsStringOperand(f.Groups[2].Value.Trim(), isString);
			return StringFunctions.Contains(name);
		}

		private static int OperandStart(string s, int op)
		{
			int i = op - 1;
			while (i >= 0 && char.IsWhiteSpace(s[i]))
				i--;
			if (i >= 0 && s[i] == ')')
			{
				for (int depth = 0; i >= 0; i--)
				{
					depth += s[i] == ')' ? 1 : s[i] == '(' ? -1 : 0;
					if (depth == 0)
						break;
				}
			}
			while (i > 0 && IsOperandChar(s[i - 1]))
				i--;
			return Math.Max(i, 0);
		}

		private static int OperandEnd(string s, int start)
		{
			int i = start;
			while (i < s.Length && char.IsWhiteSpace(s[i]))
				i++;
			while (i < s.Length && IsOperandChar(s[i]))
				i++;
			if (i < s.Length && s[i] == '(')
				return MatchingParen(s, i) + 1;
			return i;
		}

		private static bool IsOperandChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '.' || c == '[' || c == ']' || c == Open || c == Close;
		}

		private static int MatchingParen(string s, int open)
		{
			for (int i = open, depth = 0; i < s.Length; i++)
			{
				depth += s[i] == '(' ? 1 : s[i] == ')' ? -1 : 0;
				if (depth == 0)
					return i;
			}
			throw new FormatException("Unbalanced parentheses in: " + s);
		}

		/// <summary>Splits at the matches of <paramref name="separator"/> outside parentheses (and CASE/BEGIN ... END blocks when splitting statements).</summary>
		public static IEnumerable<string> SplitTop(string s, Regex separator)
		{
			int depth = 0, from = 0, last = 0;
			int[] depths = new int[s.Length + 1];
			foreach (Match m in (separator == StatementBreak ? Block : Paren).Matches(s))
			{
				for (; last <= m.Index; last++)
					depths[last] = depth;
				depth += m.Value == "(" || m.Value.Length > 3 ? 1 : -1;
			}
			for (; last < s.Length; last++)
				depths[last] = depth;
			foreach (Match m in separator.Matches(s))
			{
				if (depths[m.Index] != 0 || m.Index < from)
					continue;
				yield return s.Substring(from, m.Index - from);
				from = m.Index + m.Length;
			}
			yield return s.Substring(from);
		}

		/// <summary>The parameter names a statement uses.</summary>
		public static IEnumerable<string> ParametersOf(string statement)
		{
			return Parameter.Matches(statement).Cast<Match>().Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase);
		}
	}
}
