// Stands in for: SQL Server's T-SQL parser, for the statements the program sends as text.
// Turns them into PostgreSQL: [brackets] and "quotes" become lower-case quoted names (see
// PgNames), N'…' becomes '…', TOP(n) becomes LIMIT n, LEN/ISNULL/NEWID/NEWSEQUENTIALID/GETDATE/
// DATALENGTH become their PostgreSQL functions, + next to text becomes ||, 0/1 compared with or
// assigned to a bit column becomes '0'/'1', table-qualified columns in SET lose their table,
// DELETE a FROM … and UPDATE a SET … FROM … become their PostgreSQL forms, and
// ALTER TABLE t NOCHECK/CHECK CONSTRAINT all is handed to the connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal sealed class TSqlTranslation
    {
        public string Sql;
        public bool IsDdl;
        /// <summary>The one table a SELECT reads, for the names and schema of its columns.</summary>
        public PgCatalog.Table SourceTable;
        /// <summary>Set for ALTER TABLE t NOCHECK/CHECK CONSTRAINT all.</summary>
        public string ConstraintTable;
        public bool ConstraintCheck;
    }

    internal static class TSqlTranslator
    {
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ON", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS", "WHERE", "AND", "OR", "NOT", "SELECT",
            "FROM", "SET", "AS", "IS", "NULL", "IN", "EXISTS", "UPDATE", "DELETE", "INTO", "VALUES"
        };

        private enum K { Space, Comment, Word, Quoted, String, Number, Param, Symbol }

        private sealed class Tok
        {
            public K Kind;
            public string Text;
            public string Name;      // identifier without quotes
            public int Depth;
            public Tok(K kind, string text, string name = null) { Kind = kind; Text = text; Name = name; }
            public bool Is(string word) => (Kind == K.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            public bool IsSym(string s) => Kind == K.Symbol && Text == s;
            public bool IsName => Kind == K.Word || Kind == K.Quoted;
        }

        public static TSqlTranslation Translate(string sql, PgCatalog catalog)
        {
            var result = new TSqlTranslation();
            var statements = Split(Tokenize(sql));
            var parts = new List<string>();
            foreach (var st in statements)
            {
                if (st.All(t => t.Kind == K.Space || t.Kind == K.Comment))
                {
                    parts.Add(Render(st));
                    continue;
                }
                var words = st.Where(t => t.Kind != K.Space && t.Kind != K.Comment).ToList();
                // ALTER TABLE t [WITH CHECK] NOCHECK|CHECK CONSTRAINT all
                if (words.Count >= 5 && words[0].Is("ALTER") && words[1].Is("TABLE") && words[words.Count - 1].Is("all") && words[words.Count - 2].Is("CONSTRAINT"))
                {
                    var check = words[words.Count - 3];
                    if (check.Is("NOCHECK") || check.Is("CHECK"))
                    {
                        result.ConstraintTable = words[words.Count - 4].Name;
                        result.ConstraintCheck = check.Is("CHECK");
                        // This returns at once and leaves Sql null, so no other statement in the
                        // same text is translated or run. SQL Server would run every statement in
                        // the batch.
                        return result;
                    }
                }
                if (words[0].Is("CREATE") || words[0].Is("ALTER") || words[0].Is("DROP") || words[0].Is("COMMENT"))
                    result.IsDdl = true;
                var tables = st.Where(t => t.IsName).Select(t => catalog?.FindTable(t.Name)).Where(t => t != null).Distinct().ToList();
                if (words[0].Is("SELECT") && tables.Count == 1)
                    result.SourceTable = tables[0];
                var list = st.ToList();
                list = RewriteDeleteFrom(list);
                list = RewriteUpdateFrom(list);
                StripSetQualifiers(list);
                list = RewriteTop(list);
                RewriteFunctions(list);
                RewriteOperators(list, catalog, tables);
                parts.Add(Render(list));
            }
            result.Sql = string.Join(";", parts);
            return result;
        }

        /// <summary>A T-SQL expression on its own, e.g. a column default.</summary>
        public static string TranslateExpression(string sql)
        {
            var list = Tokenize(sql);
            RewriteFunctions(list);
            return Render(list);
        }

        #region tokens

        private static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, depth = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                Tok tok;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    tok = new Tok(K.Space, s.Substring(start, i - start));
                }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    tok = new Tok(K.Comment, s.Substring(start, i - start));
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    var end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? s.Length : end + 2;
                    tok = new Tok(K.Comment, s.Substring(start, i - start));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'')
                        {
                            if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    tok = new Tok(K.String, PgNames.Literal(sb.ToString()), sb.ToString());
                }
                else if (c == '[' || c == '"')
                {
                    // Double quotes always delimit a name here, while SQL Server treats them that
                    // way only with QUOTED_IDENTIFIER on.
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == close)
                        {
                            if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    tok = new Tok(K.Quoted, PgNames.Quote(sb.ToString()), sb.ToString());
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < s.Length && char.IsDigit(s[i + 2]))))
                    {
                        i += 2;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    tok = new Tok(K.Number, s.Substring(start, i - start));
                }
                else if (c == '@')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '$' || s[i] == '#')) i++;
                    tok = new Tok(K.Param, s.Substring(start, i - start));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++;
                    var w = s.Substring(start, i - start);
                    tok = new Tok(K.Word, w, w);
                }
                else
                {
                    var two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                    if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||" || two == "::")
                        i += 2;
                    else
                        i++;
                    tok = new Tok(K.Symbol, s.Substring(start, i - start));
                }
                if (tok.IsSym(")")) depth--;
                tok.Depth = depth;
                if (tok.IsSym("(")) depth++;
                list.Add(tok);
            }
            return list;
        }

        private static List<List<Tok>> Split(List<Tok> tokens)
        {
            var result = new List<List<Tok>> { new List<Tok>() };
            foreach (var t in tokens)
            {
                // Statements are split only at semicolons outside parentheses, while SQL Server
                // also accepts statements with no separator between them.
                if (t.IsSym(";") && t.Depth == 0)
                    result.Add(new List<Tok>());
                else
                    result[result.Count - 1].Add(t);
            }
            return result;
        }

        private static string Render(IEnumerable<Tok> tokens)
        {
            var sb = new StringBuilder();
            foreach (var t in tokens)
                sb.Append(t.Text);
            return sb.ToString();
        }

        private static int Next(List<Tok> l, int i)
        {
            for (i++; i < l.Count; i++)
                if (l[i].Kind != K.Space && l[i].Kind != K.Comment)
                    return i;
            return -1;
        }

        private static int Prev(List<Tok> l, int i)
        {
            for (i--; i >= 0; i--)
                if (l[i].Kind != K.Space && l[i].Kind != K.Comment)
                    return i;
            return -1;
        }

        private static int Matching(List<Tok> l, int open)
        {
            for (int i = open + 1; i < l.Count; i++)
                if (l[i].IsSym(")") && l[i].Depth == l[open].Depth)
                    return i;
            return l.Count;
        }

        private static List<Tok> Parse(string sql, int depth)
        {
            var list = Tokenize(sql);
            foreach (var t in list)
                t.Depth += depth;
            return list;
        }

        #endregion

        #region rewrites

        // DELETE a FROM X a JOIN … WHERE … → DELETE FROM X WHERE ctid IN (SELECT a.ctid FROM X a JOIN … WHERE …)
        private static List<Tok> RewriteDeleteFrom(List<Tok> l)
        {
            int del = Next(l, -1);
            if (del < 0 || !l[del].Is("DELETE"))
                return l;
            int alias = Next(l, del);
            if (alias < 0 || !l[alias].IsName || l[alias].Is("FROM"))
                return l;
            int from = Next(l, alias);
            if (from < 0 || !l[from].Is("FROM"))
                return l;
            var table = FindAliasedTable(l, from, l[alias].Name);
            if (table == null)
                return l;
            var sb = new StringBuilder("DELETE FROM " + table + " WHERE ctid IN (SELECT " + l[alias].Text + ".ctid ");
            sb.Append(Render(l.Skip(from)));
            sb.Append(")");
            return Parse(sb.ToString(), 0);
        }

        // UPDATE a SET … FROM X a JOIN … [WHERE c] → UPDATE X AS upd_ SET … FROM X a JOIN … WHERE upd_.ctid = a.ctid [AND (c)]
        private static List<Tok> RewriteUpdateFrom(List<Tok> l)
        {
            int upd = Next(l, -1);
            if (upd < 0 || !l[upd].Is("UPDATE"))
                return l;
            int alias = Next(l, upd);
            if (alias < 0 || !l[alias].IsName)
                return l;
            int set = Next(l, alias);
            if (set < 0 || !l[set].Is("SET"))
                return l;
            int from = -1, where = -1;
            for (int i = set; i < l.Count; i++)
            {
                if (l[i].Depth != 0) continue;
                if (from < 0 && l[i].Is("FROM")) from = i;
                else if (from >= 0 && where < 0 && l[i].Is("WHERE")) where = i;
            }
            if (from < 0)
                return l;
            var table = FindAliasedTable(l, from, l[alias].Name);
            if (table == null)
                return l;
            var sets = l.Skip(set).Take(from - set).ToList();
            StripSetQualifiers(sets);
            var sb = new StringBuilder("UPDATE " + table + " AS upd_ ");
            sb.Append(Render(sets));
            sb.Append(Render(l.Skip(from).Take((where < 0 ? l.Count : where) - from)));
            sb.Append(" WHERE upd_.ctid = " + l[alias].Text + ".ctid");
            if (where >= 0)
                sb.Append(" AND (" + Render(l.Skip(Next(l, where))) + ")");
            return Parse(sb.ToString(), 0);
        }

        /// <summary>The table text (e.g. dbo.X) that a FROM clause names with the given alias.</summary>
        private static string FindAliasedTable(List<Tok> l, int from, string alias)
        {
            for (int i = Next(l, from); i >= 0; i = Next(l, i))
            {
                if (!l[i].IsName || !string.Equals(l[i].Name, alias, StringComparison.OrdinalIgnoreCase) || l[i].Depth != 0)
                    continue;
                int p = Prev(l, i);
                if (p >= 0 && l[p].Is("AS"))
                    p = Prev(l, p);
                if (p < 0 || !l[p].IsName || p <= from || (l[p].Kind == K.Word && Keywords.Contains(l[p].Text)))
                    continue;
                int start = p;
                while (start - 2 > from && l[Prev(l, start)].IsSym(".") && l[Prev(l, Prev(l, start))].IsName)
                    start = Prev(l, Prev(l, start));
                if (start == from)
                    continue;
                return Render(l.Skip(start).Take(p - start + 1));
            }
            // The alias is the table itself (DELETE X FROM X JOIN …).
            for (int i = Next(l, from); i >= 0; i = Next(l, i))
                if (l[i].IsName && string.Equals(l[i].Name, alias, StringComparison.OrdinalIgnoreCase) && l[i].Depth == 0)
                    return l[i].Text;
            return null;
        }

        // UPDATE t SET dbo.t.c = … → UPDATE t SET c = …
        private static void StripSetQualifiers(List<Tok> l)
        {
            int first = Next(l, -1), set = -1;
            if (first < 0)
                return;
            if (l[first].Is("SET"))
                set = first;
            else if (l[first].Is("UPDATE"))
                for (int i = first; i < l.Count && set < 0; i++)
                    if (l[i].Is("SET") && l[i].Depth == l[first].Depth)
                        set = i;
            if (set < 0)
                return;
            int depth = l[set].Depth;
            int start = Next(l, set);
            while (start >= 0)
            {
                // target: name (. name)* =
                int i = start, last = -1;
                while (i >= 0 && l[i].IsName)
                {
                    last = i;
                    int n = Next(l, i);
                    if (n >= 0 && l[n].IsSym("."))
                        i = Next(l, n);
                    else
                        break;
                }
                if (last > start)
                    for (int j = start; j < last; j++)
                        l[j] = new Tok(K.Space, "") { Depth = l[j].Depth };
                // skip to the next comma at this depth, or stop at FROM/WHERE
                int k = last < 0 ? start : last;
                for (k = Next(l, k); k >= 0; k = Next(l, k))
                {
                    if (l[k].Depth != depth) continue;
                    if (l[k].IsSym(",") || l[k].Is("FROM") || l[k].Is("WHERE") || l[k].Is("RETURNING")) break;
                }
                if (k < 0 || !l[k].IsSym(","))
                    break;
                start = Next(l, k);
            }
        }

        // SELECT TOP (n) … → SELECT … LIMIT n
        private static List<Tok> RewriteTop(List<Tok> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (!l[i].Is("TOP"))
                    continue;
                int p = Prev(l, i);
                // TOP is rewritten only after SELECT, DISTINCT or ALL, so DELETE TOP and UPDATE
                // TOP are left unchanged. PERCENT or WITH TIES after the count is not handled
                // either, though SQL Server accepts all of these.
                if (p < 0 || !(l[p].Is("SELECT") || l[p].Is("DISTINCT") || l[p].Is("ALL")))
                    continue;
                int n = Next(l, i);
                if (n < 0)
                    continue;
                string count;
                int end;
                if (l[n].IsSym("("))
                {
                    end = Matching(l, n);
                    count = Render(l.Skip(n + 1).Take(end - n - 1));
                }
                else
                {
                    end = n;
                    count = l[n].Text;
                }
                int depth = l[i].Depth;
                int stop = l.Count;
                for (int j = end + 1; j < l.Count; j++)
                    if (l[j].Depth < depth)
                    {
                        stop = j;
                        break;
                    }
                l.Insert(stop, new Tok(K.Word, " LIMIT " + count) { Depth = depth });
                l.RemoveRange(i, end - i + 1);
                i--;
            }
            return l;
        }

        private static void RewriteFunctions(List<Tok> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i].Kind != K.Word)
                    continue;
                int open = Next(l, i);
                if (open < 0 || !l[open].IsSym("("))
                    continue;
                switch (l[i].Text.ToUpperInvariant())
                {
                    case "LEN":
                        // LEN leaves out trailing blanks.
                        l[i] = new Tok(K.Word, "char_length(rtrim") { Depth = l[i].Depth };
                        l.Insert(Matching(l, open), new Tok(K.Symbol, ")") { Depth = l[open].Depth });
                        break;
                    case "DATALENGTH":
                        l[i] = new Tok(K.Word, "octet_length") { Depth = l[i].Depth };
                        break;
                    case "ISNULL":
                        // SQL Server's ISNULL takes the type of its first argument, while coalesce
                        // resolves a common type from all its arguments.
                        l[i] = new Tok(K.Word, "coalesce") { Depth = l[i].Depth };
                        break;
                    case "NEWID":
                    case "NEWSEQUENTIALID":
                        // NEWSEQUENTIALID also gets random values here, while SQL Server makes its
                        // values ascending.
                        l[i] = new Tok(K.Word, "gen_random_uuid") { Depth = l[i].Depth };
                        break;
                    case "GETDATE":
                    case "SYSDATETIME":
                        l[i] = new Tok(K.Word, "localtimestamp") { Depth = l[i].Depth };
                        l.RemoveRange(open, Matching(l, open) - open + 1);
                        break;
                }
            }
        }

        // + next to text → ||; bit column = 0/1 → = '0'/'1'
        private static void RewriteOperators(List<Tok> l, PgCatalog catalog, List<PgCatalog.Table> tables)
        {
            PgCatalog.Column Col(int i)
            {
                if (i < 0 || !l[i].IsName || catalog == null)
                    return null;
                return catalog.FindColumn(l[i].Name, tables);
            }
            int LastOfChain(int i)
            {
                while (i >= 0 && l[i].IsName)
                {
                    int dot = Next(l, i);
                    if (dot < 0 || !l[dot].IsSym(".")) break;
                    int n = Next(l, dot);
                    if (n < 0 || !l[n].IsName) break;
                    i = n;
                }
                return i;
            }
            bool Texty(int i) => i >= 0 && (l[i].Kind == K.String || (Col(i)?.IsText ?? false));

            for (int i = 0; i < l.Count; i++)
            {
                if (l[i].IsSym("+"))
                {
                    int left = Prev(l, i), right = LastOfChain(Next(l, i));
                    // Only a string literal, or a catalog column marked as text, next to + turns
                    // it into ||. Other text operands, such as a parameter or a function result,
                    // keep +, while SQL Server chooses concatenation from the operands' types.
                    if (Texty(left) || Texty(right))
                        l[i] = new Tok(K.Symbol, "||") { Depth = l[i].Depth };
                }
                else if (l[i].Kind == K.Number && (l[i].Text == "0" || l[i].Text == "1"))
                {
                    int op = Prev(l, i);
                    if (op < 0 || !(l[op].IsSym("=") || l[op].IsSym("<>") || l[op].IsSym("!=")))
                        continue;
                    // Only a 0 or 1 written after =, <> or != with a bit column on its left is
                    // changed. A literal placed before the operator, or one in an IN list, stays a
                    // number, which SQL Server would convert to bit.
                    if (Col(Prev(l, op))?.IsBoolean ?? false)
                        l[i] = new Tok(K.String, "'" + l[i].Text + "'") { Depth = l[i].Depth };
                }
            }
        }

        #endregion
    }
}
