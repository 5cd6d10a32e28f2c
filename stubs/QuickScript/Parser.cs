// Stand-in for the platform's script language parser (ArchestrA.QuickScript.Parser). It reads the subset
// the product's scripts use:
//   statements end in ';'            DIM name AS type [= value];      name = value;
//   IF c THEN ... [ELSEIF c THEN ...] [ELSE ...] ENDIF;               WHILE c [DO] ... ENDWHILE;
//   indirect.BindTo("Object.Attribute");
//   expressions: numbers, "text", TRUE, FALSE, ( ), + - * / MOD, == <> < <= > >=, AND OR NOT,
//   declared variables, aliases and dotted attribute references (Object.Attribute);
//   comments in { } or from ' to the end of the line.
// A text that is one expression without ';' parses to that Expression; anything else to Statements.
// The first syntax error ends the parse and is reported in Errors (Tree is then null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ArchestrA.QuickScript.Model;
using ArchestrA.QuickScript.Runtime;

namespace ArchestrA.QuickScript
{
    public class Parser
    {
        /// <summary>
        /// The platform's QuickScript also has FOR ... NEXT loops, but this stub knows only these
        /// keywords. FOR therefore reads as an undeclared name and the parse fails.
        /// </summary>
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "DIM", "AS", "IF", "THEN", "ELSE", "ELSEIF", "ENDIF", "WHILE", "DO", "ENDWHILE", "AND", "OR", "NOT", "MOD", "TRUE", "FALSE",
        };

        private static readonly Dictionary<string, Type> TypeNames = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "integer", typeof(int) }, { "real", typeof(double) }, { "float", typeof(double) }, { "double", typeof(double) },
            { "boolean", typeof(bool) }, { "discrete", typeof(bool) }, { "string", typeof(string) }, { "message", typeof(string) },
            { "indirect", typeof(ExternalReference) }, { "object", typeof(object) }, { "time", typeof(DateTime) }, { "elapsedtime", typeof(TimeSpan) },
        };

        public readonly IList Errors = new ArrayList();
        public readonly IList Warnings = new ArrayList();
        public object Tree;
        /// <summary>Declarations parsed now become fields of the script (kept for later parses).</summary>
        public bool DeclarationsAreFields;

        private readonly Dictionary<string, Type> fields = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Type> locals = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Assembly> usedAssemblies = new List<Assembly>();
        private List<Token> tokens;
        private int position;

        /// <summary>A parser starts a new compilation, so the reference list starts empty.</summary>
        public Parser()
        {
            ExternalReferences.Clear();
        }

        public void Parse(string text)
        {
            Errors.Clear();
            Warnings.Clear();
            locals.Clear();
            usedAssemblies.Clear();
            Tree = null;
            try
            {
                tokens = Tokenize(text);
                position = 0;
                if (IsLoneExpression())
                {
                    Expression expression = ParseExpression();
                    Expect(TokenKind.End, "Expected end of expression");
                    Tree = expression;
                }
                else
                {
                    Statements statements = ParseStatements();
                    Expect(TokenKind.End, "Unexpected '" + Current.Text + "'");
                    Tree = statements;
                }
            }
            catch (SyntaxError error)
            {
                Errors.Add(error.Info);
                Tree = null;
            }
        }

        /// <summary>Adds the assemblies of the .NET types the last parse named (beyond the core
        /// library and the script runtime).</summary>
        public void GetReferencedAssemblies(Hashtable assemblies)
        {
            foreach (Assembly assembly in usedAssemblies)
            {
                assemblies[assembly] = assembly;
            }
        }

        private bool IsLoneExpression()
        {
            if (tokens.Exists(t => t.Is(";")))
            {
                return false;
            }
            Token first = tokens[0];
            bool statementStart = first.IsKeyword("DIM") || first.IsKeyword("IF") || first.IsKeyword("WHILE") || (first.Kind == TokenKind.Name && tokens[1].Is("="));
            return !statementStart;
        }

        #region Statements

        private Statements ParseStatements(params string[] terminators)
        {
            Statements statements = new Statements();
            while (Current.Kind != TokenKind.End && !Array.Exists(terminators, t => Current.IsKeyword(t)))
            {
                Statement statement = ParseStatement();
                if (DeclarationsAreFields && !(statement is Declaration))
                {
                    throw Error(statement.CodeSpan.Start.Line, statement.CodeSpan.Start.Column, "Only declarations are allowed here");
                }
                statements.Add(statement);
            }
            return statements;
        }

        private Statement ParseStatement()
        {
            Token start = Current;
            Statement statement;
            if (Accept(";"))
            {
                statement = new EmptyStatement();
                statement.CodeSpan = Span(start, start);
                return statement;
            }
            if (AcceptKeyword("DIM"))
            {
                statement = ParseDeclaration();
            }
            else if (AcceptKeyword("IF"))
            {
                statement = ParseIf();
            }
            else if (AcceptKeyword("WHILE"))
            {
                Expression condition = ParseExpression();
                AcceptKeyword("DO");
                Statements body = ParseStatements("ENDWHILE");
                ExpectKeyword("ENDWHILE");
                statement = new While(condition, body);
            }
            else if (Current.Kind == TokenKind.Name && Next.Is("="))
            {
                Token name = Current;
                position++;
                Expression target = Resolve(name, 2);
                position++;
                statement = new Assignment(target, ParseExpression());
            }
            else
            {
                statement = new ExpressionStatement(ParseExpression());
            }
            Token end = Current;
            Expect(";", "Expected ';'");
            statement.CodeSpan = Span(start, end);
            return statement;
        }

        private Statement ParseDeclaration()
        {
            Token name = Current;
            Expect(TokenKind.Name, "Expected a variable name");
            if (name.Text.Contains("."))
            {
                throw Error(name, "Variable names can't hold '.'");
            }
            ExpectKeyword("AS");
            Token typeName = Current;
            Expect(TokenKind.Name, "Expected a type");
            Type type = FindType(typeName);
            Expression initializer = null;
            if (Accept("="))
            {
                initializer = ParseExpression();
            }
            Dictionary<string, Type> scope = DeclarationsAreFields ? fields : locals;
            if (scope.ContainsKey(name.Text) || fields.ContainsKey(name.Text))
            {
                throw Error(name, "'" + name.Text + "' is already declared");
            }
            scope[name.Text] = type;
            return new Declaration(name.Text, type, initializer);
        }

        private Statement ParseIf()
        {
            Expression condition = ParseExpression();
            ExpectKeyword("THEN");
            Statements then = ParseStatements("ELSE", "ELSEIF", "ENDIF");
            Statements otherwise = null;
            Token start = Current;
            if (AcceptKeyword("ELSEIF"))
            {
                Statement nested = ParseIf();
                nested.CodeSpan = Span(start, start);
                otherwise = new Statements();
                otherwise.Add(nested);
                return new If(condition, then, otherwise); // the nested If read the ENDIF
            }
            if (AcceptKeyword("ELSE"))
            {
                otherwise = ParseStatements("ENDIF");
            }
            ExpectKeyword("ENDIF");
            return new If(condition, then, otherwise);
        }

        private Type FindType(Token name)
        {
            Type type;
            if (TypeNames.TryGetValue(name.Text, out type))
            {
                return type;
            }
            type = Type.GetType(name.Text, false, true);
            if (type == null)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(name.Text, false, true);
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            if (type == null)
            {
                throw Error(name, "Unknown type '" + name.Text + "'");
            }
            if (type.Assembly != typeof(object).Assembly && type.Assembly != typeof(Parser).Assembly && !usedAssemblies.Contains(type.Assembly))
            {
                usedAssemblies.Add(type.Assembly);
            }
            return type;
        }

        #endregion

        #region Expressions

        private static readonly string[][] Levels =
        {
            new[] { "OR", "Or" },
            new[] { "AND", "And" },
            null, // NOT
            new[] { "==", "Equal", "<>", "NotEqual", "<", "Less", "<=", "LessOrEqual", ">", "Greater", ">=", "GreaterOrEqual" },
            new[] { "+", "Add", "-", "Subtract" },
            new[] { "*", "Multiply", "/", "Divide", "MOD", "Modulo" },
        };

        private Expression ParseExpression()
        {
            return ParseLevel(0);
        }

        private Expression ParseLevel(int level)
        {
            if (level == Levels.Length)
            {
                return ParseUnary();
            }
            Token start = Current;
            if (Levels[level] == null)
            {
                if (AcceptKeyword("NOT"))
                {
                    return Spanned(new Operation("Not", ParseLevel(level), null), start);
                }
                return ParseLevel(level + 1);
            }
            Expression left = ParseLevel(level + 1);
            while (true)
            {
                string method = null;
                for (int i = 0; i < Levels[level].Length; i += 2)
                {
                    if (Current.Is(Levels[level][i]))
                    {
                        method = Levels[level][i + 1];
                    }
                }
                if (method == null)
                {
                    return left;
                }
                position++;
                left = Spanned(new Operation(method, left, ParseLevel(level + 1)), start);
            }
        }

        private Expression ParseUnary()
        {
            Token start = Current;
            if (Accept("-"))
            {
                return Spanned(new Operation("Negate", ParseUnary(), null), start);
            }
            return ParsePrimary();
        }

        private Expression ParsePrimary()
        {
            Token token = Current;
            Expression result;
            switch (token.Kind)
            {
                case TokenKind.Number:
                    position++;
                    result = new Constant(token.Value);
                    break;
                case TokenKind.String:
                    position++;
                    result = new ConstantString((string)token.Value);
                    break;
                case TokenKind.Name:
                    position++;
                    result = Current.Is("(") ? ParseCall(token) : Resolve(token, 1);
                    break;
                default:
                    if (AcceptKeyword("TRUE") || AcceptKeyword("FALSE"))
                    {
                        result = new Constant(token.IsKeyword("TRUE"));
                    }
                    else if (Accept("("))
                    {
                        result = ParseExpression();
                        Expect(")", "Expected ')'");
                    }
                    else
                    {
                        throw Error(token, token.Kind == TokenKind.End ? "Expected an expression" : "Unexpected '" + token.Text + "'");
                    }
                    break;
            }
            return Spanned(result, token);
        }

        /// <summary>indirect.BindTo(name): points an indirect variable at an attribute.</summary>
        private Expression ParseCall(Token name)
        {
            int dot = name.Text.LastIndexOf('.');
            Type type;
            // This stub accepts no call but indirect.BindTo and reports every other call as an
            // unknown function, whereas the platform's scripts can also call built-in script
            // functions such as LogMessage, and .NET methods.
            if (dot < 0 || !string.Equals(name.Text.Substring(dot + 1), "BindTo", StringComparison.OrdinalIgnoreCase)
                || !TryVariable(name.Text.Substring(0, dot), out type) || type != typeof(ExternalReference))
            {
                throw Error(name, "Unknown function '" + name.Text + "'");
            }
            Expect("(", "Expected '('");
            Expression argument = ParseExpression();
            Expect(")", "Expected ')'");
            Expression exchange = new Field(new Digest.This(), typeof(ScriptBase).GetField("ScriptExchange"));
            return new Method(new Variable(name.Text.Substring(0, dot), type), typeof(ExternalReference).GetMethod("BindTo"), new[] { exchange, argument });
        }

        /// <summary>A variable, an alias or a dotted attribute reference (flags: 1 read, 2 written).</summary>
        private Expression Resolve(Token name, int flags)
        {
            Type type;
            if (TryVariable(name.Text, out type))
            {
                return Spanned(new Variable(name.Text, type), name);
            }
            if (ExternalReferences.IsAlias(name.Text) || name.Text.Contains("."))
            {
                return Spanned(new Reference(ExternalReferences.Use(name.Text, flags), name.Text), name);
            }
            throw Error(name, "'" + name.Text + "' is not declared");
        }

        private bool TryVariable(string name, out Type type)
        {
            return locals.TryGetValue(name, out type) || fields.TryGetValue(name, out type);
        }

        private Expression Spanned(Expression expression, Token start)
        {
            Token end = tokens[Math.Max(position - 1, 0)];
            expression.CodeSpan = Span(start, end);
            return expression;
        }

        #endregion

        #region Tokens

        private enum TokenKind { Name, Number, String, Keyword, Symbol, End }

        private sealed class Token
        {
            public TokenKind Kind;
            public string Text;
            public object Value;
            public int Line, Column, EndLine, EndColumn;

            public bool Is(string symbol) => Kind == TokenKind.Symbol && Text == symbol || Kind == TokenKind.Keyword && string.Equals(Text, symbol, StringComparison.OrdinalIgnoreCase);

            public bool IsKeyword(string keyword) => Kind == TokenKind.Keyword && string.Equals(Text, keyword, StringComparison.OrdinalIgnoreCase);
        }

        private sealed class SyntaxError : Exception
        {
            public readonly ErrorInfo Info;

            public SyntaxError(ErrorInfo info) : base(info.Message)
            {
                Info = info;
            }
        }

        private Token Current => tokens[position];

        private Token Next => tokens[Math.Min(position + 1, tokens.Count - 1)];

        private static CodeSpan Span(Token start, Token end)
        {
            return new CodeSpan(start.Line, start.Column, end.EndLine, end.EndColumn);
        }

        private static SyntaxError Error(Token token, string message)
        {
            return Error(token.Line, token.Column, message);
        }

        private static SyntaxError Error(int line, int column, string message)
        {
            return new SyntaxError(new ErrorInfo(message, line, column, line, column));
        }

        private bool Accept(string symbol)
        {
            if (Current.Is(symbol))
            {
                position++;
                return true;
            }
            return false;
        }

        private bool AcceptKeyword(string keyword)
        {
            if (Current.IsKeyword(keyword))
            {
                position++;
                return true;
            }
            return false;
        }

        private void Expect(string symbol, string message)
        {
            if (!Accept(symbol))
            {
                throw Error(Current, message);
            }
        }

        private void ExpectKeyword(string keyword)
        {
            if (!AcceptKeyword(keyword))
            {
                throw Error(Current, "Expected " + keyword);
            }
        }

        private void Expect(TokenKind kind, string message)
        {
            if (Current.Kind != kind)
            {
                throw Error(Current, message);
            }
            position++;
        }

        private static List<Token> Tokenize(string text)
        {
            List<Token> result = new List<Token>();
            int i = 0, line = 1, column = 1;
            Func<int, char> at = k => k < text.Length ? text[k] : '\0';
            while (true)
            {
                // Skip white space and comments.
                while (i < text.Length)
                {
                    char c = text[i];
                    if (c == '{' || c == '\'')
                    {
                        char close = c == '{' ? '}' : '\n';
                        int startLine = line, startColumn = column;
                        while (i < text.Length && text[i] != close)
                        {
                            Step(text, ref i, ref line, ref column);
                        }
                        if (i == text.Length && close == '}')
                        {
                            throw Error(startLine, startColumn, "Comment not closed");
                        }
                    }
                    else if (!char.IsWhiteSpace(c))
                    {
                        break;
                    }
                    Step(text, ref i, ref line, ref column);
                }
                Token token = new Token { Line = line, Column = column };
                if (i == text.Length)
                {
                    token.Kind = TokenKind.End;
                    token.Text = "end of text";
                    token.EndLine = line;
                    token.EndColumn = column;
                    result.Add(token);
                    return result;
                }
                int start = i;
                char first = text[i];
                if (char.IsLetter(first) || first == '_')
                {
                    while (char.IsLetterOrDigit(at(i)) || at(i) == '_' || (at(i) == '.' && (char.IsLetter(at(i + 1)) || at(i + 1) == '_')))
                    {
                        i++;
                    }
                    token.Text = text.Substring(start, i - start);
                    token.Kind = Keywords.Contains(token.Text) ? TokenKind.Keyword : TokenKind.Name;
                }
                else if (char.IsDigit(first) || (first == '.' && char.IsDigit(at(i + 1))))
                {
                    while (char.IsDigit(at(i)) || at(i) == '.')
                    {
                        i++;
                    }
                    if ((at(i) == 'e' || at(i) == 'E') && (char.IsDigit(at(i + 1)) || ((at(i + 1) == '-' || at(i + 1) == '+') && char.IsDigit(at(i + 2)))))
                    {
                        i += 2;
                        while (char.IsDigit(at(i)))
                        {
                            i++;
                        }
                    }
                    token.Text = text.Substring(start, i - start);
                    token.Kind = TokenKind.Number;
                    int integer;
                    double real;
                    if (int.TryParse(token.Text, NumberStyles.None, CultureInfo.InvariantCulture, out integer))
                    {
                        token.Value = integer;
                    }
                    else if (double.TryParse(token.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                    {
                        token.Value = real;
                    }
                    else
                    {
                        throw Error(line, column, "Bad number '" + token.Text + "'");
                    }
                }
                else if (first == '"')
                {
                    System.Text.StringBuilder value = new System.Text.StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= text.Length || text[i] == '\n')
                        {
                            throw Error(line, column, "String not closed");
                        }
                        if (text[i] == '"')
                        {
                            if (at(i + 1) != '"')
                            {
                                i++;
                                break;
                            }
                            i++;
                        }
                        value.Append(text[i++]);
                    }
                    token.Text = text.Substring(start, i - start);
                    token.Value = value.ToString();
                    token.Kind = TokenKind.String;
                }
                else
                {
                    string two = text.Substring(i, Math.Min(2, text.Length - i));
                    if (two == "==" || two == "<>" || two == "<=" || two == ">=")
                    {
                        i += 2;
                    }
                    else if ("=<>+-*/();,".IndexOf(first) >= 0)
                    {
                        i++;
                    }
                    else
                    {
                        throw Error(line, column, "Unexpected '" + first + "'");
                    }
                    token.Text = text.Substring(start, i - start);
                    token.Kind = TokenKind.Symbol;
                }
                column += i - start;
                token.EndLine = line;
                token.EndColumn = column - 1;
                result.Add(token);
            }
        }

        private static void Step(string text, ref int i, ref int line, ref int column)
        {
            if (text[i] == '\n')
            {
                line++;
                column = 1;
            }
            else
            {
                column++;
            }
            i++;
        }

        #endregion
    }
}
