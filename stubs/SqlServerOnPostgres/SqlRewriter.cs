// Stand-in for SQL Server (not to be had here): rewrites the T-SQL that LINQ to SQL (and the
// pages' own SQL) writes into PostgreSQL's dialect.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerOnPostgres
{
    public static class SqlRewriter
    {
        public static string Rewrite(string tsql)
        {
            if (string.IsNullOrEmpty(tsql))
                return tsql;
            string sql = QuoteNames(tsql);
            // LINQ to SQL puts a blank line between the statements of one command.
            sql = Regex.Replace(sql, @"(\r?\n)[ \t]*\r?\n\s*", ";$1");
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\(\)", "lastval()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bNEWID\(\)", "gen_random_uuid()", RegexOptions.IgnoreCase);
            // SQL Server's default collation compares without case.
            sql = Regex.Replace(sql, @"\bLIKE\b", "ILIKE", RegexOptions.IgnoreCase);
            sql = RewriteConverts(sql);
            return RewriteTops(sql);
        }

        /// <summary>[name] becomes "name"; text in quotes is left as it is.</summary>
        private static string QuoteNames(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int end = SkipQuoted(sql, i);
                    sb.Append(sql, i, end - i);
                    i = end - 1;
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i);
                    sb.Append('"').Append(sql, i + 1, end - i - 1).Append('"');
                    i = end;
                }
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>The index just past the quoted text that starts at start.</summary>
        private static int SkipQuoted(string sql, int start)
        {
            char quote = sql[start];
            int i = start + 1;
            while (i < sql.Length)
            {
                if (sql[i] == quote)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == quote)
                        i += 2;
                    else
                        return i + 1;
                }
                else
                    i++;
            }
            return sql.Length;
        }

        /// <summary>
        /// From start, the index of the first of stop at depth 0, or of the ')' that closes the
        /// enclosing level, or the end of the text.
        /// </summary>
        private static int FindAtLevel(string sql, int start, string stop)
        {
            int depth = 0;
            for (int i = start; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                    i = SkipQuoted(sql, i) - 1;
                else if (c == '(')
                    depth++;
                else if (c == ')' && depth-- == 0)
                    return i;
                else if (depth == 0 && stop.IndexOf(c) >= 0)
                    return i;
            }
            return sql.Length;
        }

        /// <summary>CONVERT(type, expr) becomes CAST(expr AS pgtype), innermost first.</summary>
        private static string RewriteConverts(string sql)
        {
            Regex convert = new Regex(@"\bCONVERT\s*\(", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            Match m;
            while ((m = convert.Match(sql)).Success)
            {
                int typeStart = m.Index + m.Length;
                int comma = FindAtLevel(sql, typeStart, ",");
                int exprEnd = FindAtLevel(sql, comma + 1, ",");
                int close = FindAtLevel(sql, exprEnd, "");
                string type = PgType(sql.Substring(typeStart, comma - typeStart).Trim());
                string expr = sql.Substring(comma + 1, exprEnd - comma - 1).Trim();
                sql = sql.Substring(0, m.Index) + "CAST(" + expr + " AS " + type + ")" + sql.Substring(close + 1);
            }
            return sql;
        }

        private static string PgType(string type)
        {
            int paren = type.IndexOf('(');
            string name = (paren < 0 ? type : type.Substring(0, paren)).Trim().ToLowerInvariant();
            switch (name)
            {
                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char":
                case "ntext":
                case "text":
                    return "text";
                case "int":
                    return "int";
                case "bit":
                case "tinyint":
                    return "smallint";
                case "decimal":
                    return "numeric" + (paren < 0 ? "" : type.Substring(paren));
                case "money":
                    return "numeric(19,4)";
                case "float":
                    return "float8";
                case "real":
                    return "float4";
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                    return "timestamp";
                case "uniqueidentifier":
                    return "uuid";
                default:
                    return type;
            }
        }

        /// <summary>SELECT TOP (n) ... becomes SELECT ... LIMIT n at the end of that SELECT's level.</summary>
        private static string RewriteTops(string sql)
        {
            Regex top = new Regex(@"\bTOP\s*\(", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            Match m;
            while ((m = top.Match(sql)).Success)
            {
                int countStart = m.Index + m.Length;
                int close = FindAtLevel(sql, countStart, "");
                string count = sql.Substring(countStart, close - countStart).Trim();
                sql = sql.Substring(0, m.Index) + sql.Substring(close + 1).TrimStart();
                int end = FindAtLevel(sql, m.Index, ";");
                sql = sql.Substring(0, end) + " LIMIT " + count + sql.Substring(end);
            }
            return sql;
        }
    }
}
