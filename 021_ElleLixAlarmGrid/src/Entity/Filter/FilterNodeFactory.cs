/*
 * Builds filter parts and turns filter text into a filter tree. Operators and column validations
 * are created by type through switches, and GetColumn finds a column by its system name.
 * GetFilterNode runs the text through the lexer, and Parse scans the symbols from right to left
 * onto a stack. GetLeafNode gathers each comparison from its column, operator and value symbols,
 * and GetNode folds the stack into and/or groups. The resulting ParseNode builds the FilterNode
 * placed under a named FilterRootNode, and malformed text surfaces as the parse exceptions thrown
 * here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Log;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Exception;
using System.IO;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    public class FilterNodeFactory
    {
        /// <summary>
        /// Created on the first call to CreateInstance and reused after that; the private
        /// constructor leaves that method as the only way to get an instance.
        /// </summary>
        static FilterNodeFactory m_factory;
        private FilterNodeFactory()
        {
        }
        public static FilterNodeFactory CreateInstance()
        {
            if (m_factory == null)
            {
                m_factory = new FilterNodeFactory();
            }
            return m_factory;            
        }

        /// <summary>
        /// return a Oper conrresponding to enum Operator, through operator's
        /// Description value.
        /// </summary>
        /// <param name="opername">Operator's Description value</param>
        /// <returns>Operator</returns>
        public Oper BuildOper(string opername)
        {
            // FilterOperator.And only tells the lookup which enum to search. Text that matches no
            // description gives NotSet, which the overload below turns into a CompareOper.
            object found = EnumDescriptionAttribute.DescriptionToEnum(FilterOperator.And, opername);
            FilterOperator myoperator;
            if (found == null)
            {
                myoperator = FilterOperator.NotSet;
            }
            else
            {
                myoperator = (FilterOperator)found;
            }
            return BuildOper(myoperator);
        }

        /// <summary>
        /// Answer a oper object by it's FilterOperator type.
        /// </summary>
        /// <param name="enumoper"></param>
        /// <returns></returns>
        public Oper BuildOper(FilterOperator enumoper)
        {
            // And and Or share AndOrOper, and Like, NotLike, NotEqualTo and IsNull get their own
            // classes. Every other value, NotSet included, becomes a CompareOper carrying that
            // value.
            switch (enumoper)
            {
                case FilterOperator.And:
                    return new AndOrOper(FilterOperator.And);
                case FilterOperator.Or:
                    return new AndOrOper(FilterOperator.Or);
                case FilterOperator.Like:
                    return new LikeOper();
                case FilterOperator.NotLike:
                    return new NotLikeOper();
                case FilterOperator.NotEqualTo:
                    return new NotEqualToOper();
                case FilterOperator.IsNull:
                    return new IsNullOper();
                default:
                    return new CompareOper(enumoper);
            }
        }

        /// <summary>
        /// Create a FilterNodeValidation for column of type col.
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public FilterNodeValidation BuildValidation(Column col)
        {
            // Column types without a case here get the plain FilterNodeValidation.
            switch (col.Type)
            {
                case ColumnType.Range:
                    return new FilterNodeInRangeValidation();
                case ColumnType.Duration:
                    return new FilterNodeDurationValidation();
                case ColumnType.Time:
                    return new FilterNodeTimeValidation();
                case ColumnType.AlarmState:
                    return new FilterNodeStateValidation();
                case ColumnType.Numeric:
                    return new FilterNodeNumericValidation();
                default:
                    return new FilterNodeValidation();
            }
        }

        /// <summary>
        /// Find a customized column which's column name is columnname, in columns.
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="columnname">The system name not display name.</param>
        /// <returns></returns>
        public Column GetColumn(List<Column> columns, string columnname)
        {
            // Matches ColumnName ignoring case and returns the first match; a null list or no
            // match returns null.
            if (columns == null)
            {
                return null;
            }
            foreach (Column col in columns)
            {
                if (col.ColumnName.ToLower() == columnname.ToLower())
                {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// Change the oper and value of this node.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="newoperator"></param>
        /// <param name="newvalue"></param>
        public FilterCompareNode GetFilterCompareNode(FilterCompareNode node,FilterOperator newoperator, string newvalue)
        {
            // Changes the given node in place and returns it, whether or not Validate passes. The
            // operator object is rebuilt only when the operator differs, and each change goes
            // through a setter that refreshes the node's text.
            if (node.Oper.Operator != newoperator)
            {
                node.Oper = BuildOper(newoperator);
            }
            if (node.NodeValue != newvalue)
            {
                node.NodeValue = newvalue;
            }
            node.Validate();
            return node;
        }

        public FilterRootNode GetFilterNode(string filtername,string filterstring, List<Column> columns)
        {
            // If Parse returns null, as it does when the stack ends up empty, the root comes back
            // without a child. Parse exceptions are not caught here.
            ArrayList symboltable = new System.Collections.ArrayList();
            StringReader reader = new StringReader(filterstring);
            Lexical lex = new Lexical(reader);
            symboltable = lex.GetSymbolTable();
            ParseNode parnode = Parse(symboltable);
            FilterRootNode root = new FilterRootNode();
            root.NodeName = filtername;
            if (parnode != null)
            {
                root.AddChild(parnode.BuildFilterNode(columns));
            }
            return root;
        }

        /// <summary>
        /// Transfor a list of lexical result to a tree node parsenode.
        /// </summary>
        /// <param name="symboltable"></param>
        /// <returns></returns>
        private ParseNode Parse(ArrayList symboltable)
        {
            // Symbols are read from last to first and pushed, so popping later yields them left to
            // right. A comparison is met at its value, the last of its column, operator and value,
            // so i skips all three. An operator with no value spans two symbols, and a lone column
            // spans one. Example: [Token a][Operator =][Int 1] is read at i = 2 as the single leaf
            // a = 1, leaving i at -1.
            Stack<ParseNode> stacknode = new Stack<ParseNode>();
            int i = symboltable.Count - 1;
            while (i >= 0)
            {
                LexicalResult result = (LexicalResult)symboltable[i];
                switch (result.TokenType)
                {
                    case TokenType.Separator:
                        #region Separator
                        // A ')' is pushed as a marker whose operator text GetNode looks for.
                        // Because scanning runs backwards, a '(' ends the group, and the folded
                        // group goes back on the stack as one operand.
                        if (result.Value == ")")
                        {
                            stacknode.Push(new ParseNode("", result.Value, ""));
                        }
                        else if (result.Value == "(")
                        {
                            ParseNode node = GetNode(stacknode);
                            stacknode.Push(node);
                        }
                        i--;
                        break;
                    #endregion
                    case TokenType.Relation:
                        #region Relation
                        // and/or symbols are pushed as childless nodes; GetNode later fills them
                        // with the operands on both sides.
                        stacknode.Push(new ParseNode("", result.Value, ""));
                        i--;
                        break;
                    #endregion
                    case TokenType.Token:
                        #region Token
                        stacknode.Push(GetLeafNode(symboltable, i));
                        i--;
                        break;
                    #endregion
                    case TokenType.Operator:
                        #region Operator
                        // An operator met here has no value after it, so it pairs with the column
                        // before it and two symbols are used up.
                        stacknode.Push(GetLeafNode(symboltable, i));
                        i -= 2;
                        break;
                    #endregion
                    case TokenType.Int:
                        #region Int
                        // A value closes a full comparison, so column, operator and value are used
                        // up together and i moves back three.
                        stacknode.Push(GetLeafNode(symboltable, i));
                        i -= 3;
                        break;
                    #endregion
                    case TokenType.String:
                        #region String
                        stacknode.Push(GetLeafNode(symboltable, i));
                        i -= 3;
                        break;
                        #endregion
                }
            }
            // Whatever remains on the stack is folded into the final tree; an empty stack gives
            // null.
            ParseNode onenode = GetNode(stacknode);
            return onenode;
        }

        /// <summary>
        /// Transform a lexical result set to a Node of ParseNode.
        /// </summary>
        /// <param name="symboltable">Lexical result.</param>
        /// <param name="pos">The pos of where it try to transform.</param>
        /// <returns></returns>
        private ParseNode GetLeafNode(ArrayList symboltable, int pos)
        {
            // Builds one leaf from the symbols ending at pos and checks the symbols before it. A
            // value needs an operator right before it and a column before that, an operator needs
            // a column right before it, and a column stands alone. Any other symbol type, or too
            // few symbols before pos, throws one of the parse exceptions.
            LexicalResult currResult = (LexicalResult)symboltable[pos];
            LexicalResult nextResult;
            LexicalResult preResult;
            ParseNode currNode = null;
            
            if (currResult.TokenType == TokenType.String || currResult.TokenType == TokenType.Int)
            {
                if (pos < 2)
                {
                    throw new ParseNoOperColumnException();
                }
                nextResult = (LexicalResult)symboltable[pos - 1];
                preResult = (LexicalResult)symboltable[pos - 2];
                if (nextResult.TokenType != TokenType.Operator)
                {
                    throw new ParseNoOperException();
                }
                if (preResult.TokenType != TokenType.Token)
                {
                    throw new ParseNoColumnException();
                }
                currNode = new ParseNode(preResult.Value, nextResult.Value, currResult.Value);
            }
            else if (currResult.TokenType == TokenType.Operator)
            {
                if (pos < 1)
                {
                    throw new ParseNoColumnException();
                }
                nextResult = (LexicalResult)symboltable[pos - 1];
                if (nextResult.TokenType != TokenType.Token)
                {
                    throw new ParseNoColumnException();
                }
                currNode = new ParseNode(nextResult.Value, currResult.Value, "");
            }
            else if (currResult.TokenType == TokenType.Token)
            {
                currNode = new ParseNode(currResult.Value, "", "");
            }
            else
            {
                throw new ParseNoColumnException();
            }
            return currNode;
        }

        private ParseNode GetNode(Stack<ParseNode> stacknode)
        {
            // Folds stack nodes, top first, into one node, stopping at a ')' marker or the bottom
            // of the stack. The top must be an operand. Pairs of relation and operand below it
            // join one group, and the first relation fixes and or or for the whole level, so
            // mixing them without parentheses throws AndOrNotMatchException. Example: a=1 and b=2
            // and c=3 gives one and group {a, b, c}. An empty stack returns null.
            if (stacknode.Count == 0)
            {
                return null;
            }
            ParseNode currNode = stacknode.Pop();
            ParseNode prenode;
            ParseNode resnode = null;

            // A relation node without children came straight from an and/or symbol, which means
            // the expression would begin with a relation.
            if (IsAndOrNode(currNode) && currNode.ChildNodes.Count == 0)
            {
                throw new ParseInvalidAndOrNodeException();
            }

            if (stacknode.Count == 0)
            {
                return currNode;
            }
            else if (stacknode.Count == 1)
            {
                ParseNode lastnode = stacknode.Peek();
                if (lastnode.Oper == ")")
                {
                    stacknode.Pop();
                    return currNode;
                }
                else
                {
                    throw new UnParsableFilterException();
                }
            }

            while (stacknode.Count >= 2)
            {
                // Reaching the ')' marker ends this group. The marker is consumed, and the group
                // is returned, or the lone operand if no relation was seen.
                ParseNode parbnode=stacknode.Peek();
                if (parbnode.Oper == ")")
                {
                    stacknode.Pop();
                    if (resnode == null)
                    {
                        return currNode;
                    }
                    else
                    {
                        return resnode;
                    }
                }
                prenode = stacknode.Pop();
                parbnode = stacknode.Peek();
                // A relation followed directly by ')' has no right operand, as in (a=1 and).
                if (parbnode.Oper == ")")
                {
                    throw new ParseShortLeafNodeException();
                }
                ParseNode rightnode=stacknode.Pop();
                if (IsAndOrNode(prenode))
                {
                    if (resnode == null)
                    {
                        resnode = prenode;
                        resnode.ChildNodes.Add(currNode);
                    }
                    else
                    {
                        // Later relations on the same level are dropped once their operator is
                        // checked; only their right operands join the first relation's group.
                        if (resnode.Oper.ToLower() != prenode.Oper.ToLower())
                        {
                            throw new AndOrNotMatchException();
                        }
                    }
                    // A childless relation in the operand position means two relations in a row.
                    if (IsAndOrNode(rightnode) && rightnode.ChildNodes.Count == 0)
                    {
                        throw new ParseShortLeafNodeException();
                    }
                    resnode.ChildNodes.Add(rightnode);
                }
                else
                {
                    // Two operands side by side, with no relation between them, cannot be parsed.
                    throw new UnParsableFilterException();
                }
            }
            // One node left over after the pairs must be the closing ')' of this group.
            if (stacknode.Count == 1)
            {
                ParseNode lastnode = stacknode.Peek();
                if (lastnode.Oper == ")")
                {
                    stacknode.Pop();
                }
                else
                {
                    throw new UnParsableFilterException();
                }
            }
            return resnode;
        }

        private bool IsAndOrNode(ParseNode node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.Oper == null)
            {
                return false;
            }
            // Relation text must match the enum names And or Or, ignoring case; nodes without an
            // operator are never relations.
            if (node.Oper.ToLower() == FilterOperator.And.ToString().ToLower() ||
               node.Oper.ToLower() == FilterOperator.Or.ToString().ToLower())
                return true;
            return false;
        }
    }

}
