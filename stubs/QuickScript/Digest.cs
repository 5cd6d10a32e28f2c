// Stand-in for the platform's script digest helpers (ArchestrA.QuickScript.Digest): nodes the compiler
// (037) adds around the parsed script: return, this, type coercion and the quality of an expression.
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ArchestrA.QuickScript.Emit;
using ArchestrA.QuickScript.Model;
using ArchestrA.QuickScript.Runtime;

namespace ArchestrA.QuickScript.Digest
{
    public sealed class Return : Statement
    {
        internal override void Emit(ILBuilder builder)
        {
            builder.ILGenerator.Emit(OpCodes.Ret);
        }
    }

    /// <summary>The script object itself.</summary>
    public sealed class This : Expression
    {
        public override Type Type => typeof(ScriptBase);

        internal override void Emit(ILBuilder builder)
        {
            builder.ILGenerator.Emit(OpCodes.Ldarg_0);
        }
    }

    public static class Coerce
    {
        /// <summary>The expression's value converted to the type (a reference stays a reference
        /// when the type is object).</summary>
        public static Expression ChangeType(Expression expression, Type type)
        {
            return new Conversion(expression, type);
        }

        private sealed class Conversion : Expression
        {
            private readonly Expression expression;
            private readonly Type type;

            public Conversion(Expression expression, Type type)
            {
                this.expression = expression;
                this.type = type;
                CodeSpan = expression.CodeSpan;
            }

            public override Type Type => type;

            internal override IEnumerable<Expression> Children => new[] { expression };

            internal override void Emit(ILBuilder builder)
            {
                builder.EmitAs(expression, type);
            }
        }
    }

    public static class Digester
    {
        /// <summary>An int expression: the worst quality of the references the expression reads
        /// (0 when it reads none).</summary>
        public static Expression GetQuality(Expression expression)
        {
            return new Quality(expression);
        }

        private sealed class Quality : Expression
        {
            private readonly List<Expression> references = new List<Expression>();

            public Quality(Expression expression)
            {
                Collect(expression);
            }

            private void Collect(Expression expression)
            {
                if (expression.Type == typeof(ExternalReference))
                {
                    references.Add(expression);
                    return;
                }
                foreach (Expression child in expression.Children)
                {
                    Collect(child);
                }
            }

            public override Type Type => typeof(int);

            internal override void Emit(ILBuilder builder)
            {
                ILGenerator il = builder.ILGenerator;
                il.Emit(OpCodes.Ldc_I4_0);
                foreach (Expression reference in references)
                {
                    builder.Emit(reference);
                    il.Emit(OpCodes.Callvirt, typeof(ExternalReference).GetProperty("Quality").GetGetMethod());
                    il.Emit(OpCodes.Call, typeof(Math).GetMethod("Max", new[] { typeof(int), typeof(int) }));
                }
            }
        }
    }
}
