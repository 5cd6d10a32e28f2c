/*
 * Tokenises a filter expression in one left-to-right pass. The constructor reads all of the reader
 * into a string. GetSymbolTable resets a shared cursor and picks a reader by the first non-blank
 * character; each helper advances that cursor past what it consumes. Keywords are matched
 * case-insensitively and stored in fixed spellings, and every other word becomes a Token.
 */
using System.Collections;
using System.IO;
using System.Text;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>One token of a filter expression.</summary>
    public class LexicalResult
    {
        public LexicalResult(TokenType tokenType, string value)
        {
            TokenType = tokenType;
            Value = value;
        }

        public TokenType TokenType { get; }

        /// <summary>The token's text; a string keeps its quotes.</summary>
        public string Value { get; }

        public override string ToString() => TokenType + " " + Value;
    }

    /// <summary>
    /// Splits a filter expression such as <c>Priority &gt;= 100 AND (Provider = 'Galaxy' OR State Like 'UNACK%')</c>
    /// into tokens: brackets (Separator), AND/OR (Relation), comparison operators including
    /// "Is Null", "Like" and "Not Like" (Operator), quoted strings, integers, and names (Token).
    /// </summary>
    public class Lexical
    {
        private readonly string m_text;
        /// <summary>
        /// The cursor shared by every reader method; it only moves forward, except when a failed
        /// lookahead restores it.
        /// </summary>
        private int m_pos;

        public Lexical(TextReader reader)
        {
            // The whole input is read here; the reader is not closed.
            m_text = reader.ReadToEnd();
        }

        /// <summary>The tokens in order, as LexicalResult items.</summary>
        public ArrayList GetSymbolTable()
        {
            var table = new ArrayList();
            // Reset so that each call rescans from the start and yields the same table.
            m_pos = 0;
            while (true)
            {
                SkipBlanks();
                if (m_pos >= m_text.Length)
                {
                    return table;
                }
                char c = m_text[m_pos];
                if (c == '(' || c == ')')
                {
                    table.Add(new LexicalResult(TokenType.Separator, c.ToString()));
                    m_pos++;
                }
                else if (c == '\'')
                {
                    table.Add(new LexicalResult(TokenType.String, ReadString()));
                }
                else if ("=<>!".IndexOf(c) >= 0)
                {
                    table.Add(new LexicalResult(TokenType.Operator, ReadSymbolOperator()));
                }
                else if (char.IsDigit(c) || (c == '-' && m_pos + 1 < m_text.Length && char.IsDigit(m_text[m_pos + 1])))
                {
                    int start = m_pos++;
                    while (m_pos < m_text.Length && char.IsDigit(m_text[m_pos]))
                    {
                        m_pos++;
                    }
                    table.Add(new LexicalResult(TokenType.Int, m_text.Substring(start, m_pos - start)));
                }
                else
                {
                    // The word always holds at least one character, since every character that
                    // stops a word is handled by an earlier branch. "Priority>=100" splits into
                    // Priority, >=, 100.
                    string word = ReadWord();
                    string upper = word.ToUpperInvariant();
                    if (upper == "AND" || upper == "OR")
                    {
                        table.Add(new LexicalResult(TokenType.Relation, upper));
                    }
                    else if (upper == "LIKE")
                    {
                        table.Add(new LexicalResult(TokenType.Operator, "Like"));
                    }
                    else if ((upper == "NOT" || upper == "IS") && TryReadFollowing(upper == "NOT" ? "LIKE" : "NULL"))
                    {
                        table.Add(new LexicalResult(TokenType.Operator, upper == "NOT" ? "Not Like" : "Is Null"));
                    }
                    else
                    {
                        table.Add(new LexicalResult(TokenType.Token, word));
                    }
                }
            }
        }

        private void SkipBlanks()
        {
            while (m_pos < m_text.Length && char.IsWhiteSpace(m_text[m_pos]))
            {
                m_pos++;
            }
        }

        /// <summary>A quoted string; two quotes inside stand for one.</summary>
        private string ReadString()
        {
            // The value keeps its quotes, and a doubled quote stays doubled: 'O''Brien' is kept as
            // written. An unclosed string runs to the end and is still closed with a quote.
            var sb = new StringBuilder("'");
            m_pos++;
            while (m_pos < m_text.Length)
            {
                char c = m_text[m_pos++];
                if (c == '\'')
                {
                    if (m_pos < m_text.Length && m_text[m_pos] == '\'')
                    {
                        sb.Append("''");
                        m_pos++;
                        continue;
                    }
                    break;
                }
                sb.Append(c);
            }
            return sb.Append('\'').ToString();
        }

        private string ReadSymbolOperator()
        {
            string two = m_pos + 1 < m_text.Length ? m_text.Substring(m_pos, 2) : string.Empty;
            if (two == ">=" || two == "<=" || two == "!=" || two == "<>")
            {
                m_pos += 2;
                // "<>" is stored as "!=". A single = < > or ! stands alone, so "=>" yields "=" and
                // then ">".
                return two == "<>" ? "!=" : two;
            }
            return m_text[m_pos++].ToString();
        }

        private string ReadWord()
        {
            int start = m_pos;
            while (m_pos < m_text.Length && !char.IsWhiteSpace(m_text[m_pos]) && "()'=<>!".IndexOf(m_text[m_pos]) < 0)
            {
                m_pos++;
            }
            return m_text.Substring(start, m_pos - start);
        }

        private bool TryReadFollowing(string word)
        {
            // Saved so that a failed lookahead puts the cursor back right after NOT or IS.
            int save = m_pos;
            SkipBlanks();
            string next = ReadWord();
            if (string.Equals(next, word, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            m_pos = save;
            return false;
        }
    }
}
