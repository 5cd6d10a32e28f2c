// Stand-in for the platform's script IL emitter (ArchestrA.QuickScript.Emit): writes the IL of parsed
// script nodes into the method the compiler (037) is building.
using System;
using System.Collections;
using System.Diagnostics.SymbolStore;
using System.Reflection;
using System.Reflection.Emit;
using ArchestrA.QuickScript.Model;
using ArchestrA.QuickScript.Runtime;

namespace ArchestrA.QuickScript.Emit
{
    /// <summary>Fields and locals of the script by name (case-insensitive): FieldInfo or LocalBuilder.</summary>
    public sealed class Variables
    {
        private readonly Hashtable slots = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            get { return slots[name]; }
            set { slots[name] = value; }
        }

        /// <summary>Forgets the locals of the previous method; fields stay.</summary>
        public void ClearLocals()
        {
            foreach (string name in new ArrayList(slots.Keys))
            {
                if (slots[name] is LocalBuilder)
                {
                    slots.Remove(name);
                }
            }
        }
    }

    public class ILBuilder
    {
        public ILGenerator ILGenerator;
        public readonly Variables Variables = new Variables();
        public bool DebugEnabled;
        public bool DeclarationsAreFields;
        /// <summary>Polls the Execute method's ScriptTimer in every loop round.</summary>
        public bool CheckForTimeout;
        public FieldInfo FieldScriptExchange;
        public ISymbolDocumentWriter SymbolDocumentWriter;
        /// <summary>Added to the lines of the sequence points written in debug mode.</summary>
        public int LineNumber;

        public void Emit(Statements statements)
        {
            foreach (Statement statement in statements)
            {
                Emit(statement);
            }
        }

        public void Emit(Statement statement)
        {
            if (DebugEnabled && SymbolDocumentWriter != null && statement.CodeSpan != null)
            {
                CodeSpan span = statement.CodeSpan;
                ILGenerator.MarkSequencePoint(SymbolDocumentWriter, span.Start.Line + LineNumber, span.Start.Column, span.End.Line + LineNumber, span.End.Column + 1);
            }
            statement.Emit(this);
        }

        public void Emit(Expression expression)
        {
            expression.Emit(this);
        }

        /// <summary>Emits the expression and converts its value to the type.</summary>
        internal void EmitAs(Expression expression, Type type)
        {
            Emit(expression);
            Type from = expression.Type;
            if (from == type || (!from.IsValueType && type.IsAssignableFrom(from)))
            {
                return;
            }
            if (from.IsValueType)
            {
                ILGenerator.Emit(OpCodes.Box, from);
            }
            if (type == typeof(object))
            {
                return;
            }
            ILGenerator.Emit(OpCodes.Ldtoken, type);
            ILGenerator.Emit(OpCodes.Call, typeof(Type).GetMethod("GetTypeFromHandle"));
            ILGenerator.Emit(OpCodes.Call, typeof(QuickConvert).GetMethod("ChangeType"));
            ILGenerator.Emit(type.IsValueType ? OpCodes.Unbox_Any : OpCodes.Castclass, type);
        }
    }
}
