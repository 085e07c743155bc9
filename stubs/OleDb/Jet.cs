// Replaces the Jet database engine behind the OleDb provider: its SQL dialect and its data
// types. Jet SQL, as the scheduler writes it, is rewritten into SQLite SQL (positional "?"
// parameters, True/False, #date# literals, DELETE * FROM, SELECT TOP n, @@IDENTITY), and SQLite
// values are handed back in the .NET types that Jet gives for each declared column type.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
	internal static class Jet
	{
		// Dates are stored as text in this form, which sorts and compares as the dates do.
		internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		// Jet's column type names, declared as such in the schema, and the types Jet returns for
		// them. Jet's INTEGER is its 4-byte Long. INTEGER, REAL and TEXT are also what SQLite names
		// the value of a column that has no declared type (Count(*), Sum, Max ...): Jet has no
		// 64-bit integer, so those come back as Int32, Double and String. A 4-byte float is
		// declared SINGLE.
		private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
		{
			{ "INTEGER", typeof(int) },
			{ "SHORT", typeof(short) },
			{ "SINGLE", typeof(float) },
			{ "DOUBLE", typeof(double) },
			{ "REAL", typeof(double) },
			{ "YESNO", typeof(bool) },
			{ "DATETIME", typeof(DateTime) },
			{ "TEXT", typeof(string) },
		};

		internal static Type FieldType(string DeclaredType)
		{
			Type T;
			return Types.TryGetValue(DeclaredType, out T) ? T : typeof(object);
		}

		/// <summary>
		/// Converts a value as SQLite stores it into the type Jet returns for the column.
		/// </summary>
		internal static object ToJet(object Value, Type T)
		{
			if (Value == DBNull.Value)
				return Value;
			if (T == typeof(int)) return Convert.ToInt32(Value);
			if (T == typeof(short)) return Convert.ToInt16(Value);
			if (T == typeof(float)) return Convert.ToSingle(Value);
			if (T == typeof(double)) return Convert.ToDouble(Value);
			if (T == typeof(bool)) return Convert.ToInt64(Value) != 0;
			if (T == typeof(DateTime)) return DateTime.Parse((string)Value, CultureInfo.InvariantCulture);
			if (T == typeof(string)) return Convert.ToString(Value, CultureInfo.InvariantCulture);
			return Value;
		}

		/// <summary>
		/// Converts a parameter value into the form the SQL literals take after Translate:
		/// booleans as 1/0 and dates as DateFormat text.
		/// </summary>
		internal static object ToSqlite(object Value)
		{
			if (Value == null)
				return DBNull.Value;
			if (Value is bool)
				return (bool)Value ? 1 : 0;
			if (Value is DateTime)
				return ((DateTime)Value).ToString(DateFormat, CultureInfo.InvariantCulture);
			if (Value is Enum)
				return Convert.ToInt64(Value);
			return Value;
		}

		/// <summary>
		/// Rewrites Jet SQL into SQLite SQL. The n-th "?" becomes the parameter @p(n-1), counted in
		/// ParamCount. Quoted strings, [bracketed] names and -- comments are copied untouched.
		/// </summary>
		internal static string Translate(string Sql, out int ParamCount)
		{
			StringBuilder Out = new StringBuilder(Sql.Length + 16);
			// The LIMIT owed by a "SELECT TOP n", by the parenthesis depth of its SELECT; it goes
			// at the end of that SELECT, before its closing parenthesis or semicolon.
			Dictionary<int, string> Limits = new Dictionary<int, string>();
			int Depth = 0;
			string LastWord = "";
			int i = 0;

			ParamCount = 0;
			while (i < Sql.Length)
			{
				char c = Sql[i];
				if (c == '\'' || c == '[')
				{
					char Close = (c == '[') ? ']' : '\'';
					int j = i + 1;
					while (j < Sql.Length)
					{
						if (Sql[j] == Close)
						{
							if (c == '\'' && j + 1 < Sql.Length && Sql[j + 1] == '\'')
							{
								j += 2;
								continue;
							}
							break;
						}
						j++;
					}
					Out.Append(Sql, i, Math.Min(j + 1, Sql.Length) - i);
					i = j + 1;
				}
				else if (c == '-' && i + 1 < Sql.Length && Sql[i + 1] == '-')
				{
					// a comment, to the end of the line, as in the schema script
					int j = Sql.IndexOf('\n', i);
					if (j < 0) j = Sql.Length;
					Out.Append(Sql, i, j - i);
					i = j;
				}
				else if (c == '#')
				{
					// #1/31/2020 10:15:00 PM# or #2020-01-31 22:15:00#
					int j = Sql.IndexOf('#', i + 1);
					if (j < 0)
						throw new InvalidOperationException("Syntax error in date in query expression.");
					DateTime D = DateTime.Parse(Sql.Substring(i + 1, j - i - 1), CultureInfo.InvariantCulture);
					Out.Append('\'').Append(D.ToString(DateFormat, CultureInfo.InvariantCulture)).Append('\'');
					i = j + 1;
				}
				else if (c == '?')
				{
					Out.Append("@p").Append(ParamCount++);
					i++;
				}
				else if (c == '@' && i + 1 < Sql.Length && Sql[i + 1] == '@')
				{
					int j = i + 2;
					while (j < Sql.Length && (char.IsLetterOrDigit(Sql[j]) || Sql[j] == '_')) j++;
					string Name = Sql.Substring(i + 2, j - i - 2);
					if (!Name.Equals("IDENTITY", StringComparison.OrdinalIgnoreCase))
						throw new InvalidOperationException("Unknown variable @@" + Name + ".");
					Out.Append("last_insert_rowid()");
					i = j;
				}
				else if (char.IsLetter(c) || c == '_')
				{
					int j = i;
					while (j < Sql.Length && (char.IsLetterOrDigit(Sql[j]) || Sql[j] == '_')) j++;
					string Word = Sql.Substring(i, j - i);
					string Upper = Word.ToUpperInvariant();
					i = j;
					if (Upper == "TRUE")
						Out.Append('1');
					else if (Upper == "FALSE")
						Out.Append('0');
					else if (Upper == "TOP" && (LastWord == "SELECT" || LastWord == "DISTINCT"))
					{
						while (i < Sql.Length && char.IsWhiteSpace(Sql[i])) i++;
						j = i;
						while (j < Sql.Length && char.IsDigit(Sql[j])) j++;
						Limits[Depth] = Sql.Substring(i, j - i);
						while (j < Sql.Length && char.IsWhiteSpace(Sql[j])) j++;
						i = j;
					}
					else
					{
						Out.Append(Word);
						if (Upper == "DELETE")
						{
							// DELETE * FROM t -> DELETE FROM t
							j = i;
							while (j < Sql.Length && char.IsWhiteSpace(Sql[j])) j++;
							if (j < Sql.Length && Sql[j] == '*')
								i = j + 1;
						}
					}
					LastWord = Upper;
				}
				else
				{
					if (c == ')' || c == ';')
						AppendLimit(Out, Limits, Depth);
					if (c == '(') Depth++;
					if (c == ')') Depth--;
					Out.Append(c);
					i++;
				}
			}
			AppendLimit(Out, Limits, Depth);
			return Out.ToString();
		}

		private static void AppendLimit(StringBuilder Out, Dictionary<int, string> Limits, int Depth)
		{
			string N;
			if (Limits.TryGetValue(Depth, out N))
			{
				Out.Append(" LIMIT ").Append(N);
				Limits.Remove(Depth);
			}
		}
	}
}
