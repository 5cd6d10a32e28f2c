// Stand-in for the platform's script language model (ArchestrA.QuickScript.Model): the nodes the parser
// builds and the IL each one emits. Every value an expression leaves on the stack has the expression's
// Type; operators work on objects through Runtime.Operators. ElleLix.QuickScript.Model.Expression is the
// product's name for the expression base (037 tests the parse tree against it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using ArchestrA.QuickScript.Emit;
using ArchestrA.QuickScript.Runtime;

namespace ElleLix.QuickScript.Model
{
    public abstract class Expression
    {
        public ArchestrA.QuickScript.Model.CodeSpan CodeSpan;
    }
}

namespace ArchestrA.QuickScript.Model
{
    public sealed class CodePoint
    {
        public readonly int Line;
        public readonly int Column;

        public CodePoint(int line, int column)
        {
            Line = line;
            Column = column;
        }
    }

    /// <summary>Where a node stands in the text: 1-based lines and columns, End on its last character.</summary>
    public sealed class CodeSpan
    {
        public readonly CodePoint Start;
        public readonly CodePoint End;

        public CodeSpan(int startLine, int startColumn, int endLine, int endColumn)
        {
            Start = new CodePoint(startLine, startColumn);
            End = new CodePoint(endLine, endColumn);
        }
    }

    public sealed class ErrorInfo
    {
        public readonly string Message;
        public readonly int Line;
        public readonly int Column;
        public readonly int EndLine;
        public readonly int EndColumn;

        public ErrorInfo(string message, int line, int column, int endLine, int endColumn)
        {
            Message = message;
            Line = line;
            Column = column;
            EndLine = endLine;
            EndColumn = endColumn;
        }
    }

    public abstract class Expression : ElleLix.QuickScript.Model.Expression
    {
        /// <summary>Type of the value Emit leaves on the stack.</summary>
        public virtual Type Type => typeof(object);

        internal abstract void Emit(ILBuilder builder);

        internal virtual IEnumerable<Expression> Children => new Expression[0];

        internal virtual void EmitStore(ILBuilder builder, Expression value)
        {
            throw new InvalidOperationException("Expression can't be assigned");
        }
    }

    public abstract class Statement
    {
        public CodeSpan CodeSpan;

        internal abstract void Emit(ILBuilder builder);
    }

    public sealed class Statements : CollectionBase
    {
        public Statement this[int index] => (Statement)List[index];

        public void Add(Statement statement)
        {
            List.Add(statement);
        }
    }

    public sealed class EmptyStatement : Statement
    {
        internal override void Emit(ILBuilder builder)
        {
        }
    }

    /// <summary>DIM name AS type [= value]: a field of the script class in the declarations section,
    /// a local of the method elsewhere. Indirect references start unbound and text starts empty.</summary>
    public sealed class Declaration : Statement
    {
        public readonly string VariableName;
        public readonly Type Type;
        public readonly Expression Initializer;

        public Declaration(string variableName, Type type, Expression initializer)
        {
            VariableName = variableName;
            Type = type;
            Initializer = initializer;
        }

        internal override void Emit(ILBuilder builder)
        {
            ILGenerator il = builder.ILGenerator;
            FieldInfo field = null;
            LocalBuilder local = null;
            if (builder.DeclarationsAreFields)
            {
                field = (FieldInfo)builder.Variables[VariableName];
            }
            else
            {
                local = il.DeclareLocal(Type);
                builder.Variables[VariableName] = local;
            }
            if (Initializer == null && Type != typeof(ExternalReference) && Type != typeof(string))
            {
                return; // starts at its default
            }
            if (field != null)
            {
                il.Emit(OpCodes.Ldarg_0);
            }
            if (Initializer != null)
            {
                builder.EmitAs(Initializer, Type);
            }
            else if (Type == typeof(ExternalReference))
            {
                il.Emit(OpCodes.Newobj, typeof(ExternalReference).GetConstructor(Type.EmptyTypes));
            }
            else
            {
                il.Emit(OpCodes.Ldstr, "");
            }
            if (field != null)
            {
                il.Emit(OpCodes.Stfld, field);
            }
            else
            {
                il.Emit(OpCodes.Stloc, local);
            }
        }
    }

    public sealed class Assignment : Statement
    {
        public readonly Expression Target;
        public readonly Expression Value;

        public Assignment(Expression target, Expression value)
        {
            Target = target;
            Value = value;
        }

        internal override void Emit(ILBuilder builder)
        {
            Target.EmitStore(builder, Value);
        }
    }

    public sealed class ExpressionStatement : Statement
    {
        public readonly Expression Expression;

        public ExpressionStatement(Expression expression)
        {
            Expression = expression;
        }

        internal override void Emit(ILBuilder builder)
        {
            builder.Emit(Expression);
            if (Expression.Type != typeof(void))
            {
                builder.ILGenerator.Emit(OpCodes.Pop);
            }
        }
    }

    /// <summary>IF condition THEN statements [ELSE statements] ENDIF (ELSEIF nests another If).</summary>
    public sealed class If : Statement
    {
        public readonly Expression Condition;
        public readonly Statements Then;
        public readonly Statements Else;

        public If(Expression condition, Statements then, Statements @else)
        {
            Condition = condition;
            Then = then;
            Else = @else;
        }

        internal override void Emit(ILBuilder builder)
        {
            ILGenerator il = builder.ILGenerator;
            Label elseLabel = il.DefineLabel();
            Label endLabel = il.DefineLabel();
            builder.EmitAs(Condition, typeof(bool));
            il.Emit(OpCodes.Brfalse, elseLabel);
            builder.Emit(Then);
            il.Emit(OpCodes.Br, endLabel);
            il.MarkLabel(elseLabel);
            if (Else != null)
            {
                builder.Emit(Else);
            }
            il.MarkLabel(endLabel);
        }
    }

    /// <summary>WHILE condition [DO] statements ENDWHILE; in Execute each round first polls the
    /// watchdog and leaves the method once it has timed out.</summary>
    public sealed class While : Statement
    {
        public readonly Expression Condition;
        public readonly Statements Body;

        public While(Expression condition, Statements body)
        {
            Condition = condition;
            Body = body;
        }

        internal override void Emit(ILBuilder builder)
        {
            ILGenerator il = builder.ILGenerator;
            Label top = il.DefineLabel();
            Label end = il.DefineLabel();
            il.MarkLabel(top);
            if (builder.CheckForTimeout)
            {
                Label go = il.DefineLabel();
                il.Emit(OpCodes.Ldarg_1);
                il.Emit(OpCodes.Callvirt, typeof(ScriptTimer).GetProperty("TimedOut").GetGetMethod());
                il.Emit(OpCodes.Brfalse, go);
                il.Emit(OpCodes.Ret);
                il.MarkLabel(go);
            }
            builder.EmitAs(Condition, typeof(bool));
            il.Emit(OpCodes.Brfalse, end);
            builder.Emit(Body);
            il.Emit(OpCodes.Br, top);
            il.MarkLabel(end);
        }
    }

    public sealed class ConstantString : Expression
    {
        public readonly string Value;

        public ConstantString(string value)
        {
            Value = value;
        }

        public override Type Type => typeof(string);

        internal override void Emit(ILBuilder builder)
        {
            builder.ILGenerator.Emit(OpCodes.Ldstr, Value);
        }
    }

    /// <summary>An integer, real or boolean literal.</summary>
    public sealed class Constant : Expression
    {
        public readonly object Value;

        public Constant(object value)
        {
            Value = value;
        }

        public override Type Type => Value.GetType();

        internal override void Emit(ILBuilder builder)
        {
            ILGenerator il = builder.ILGenerator;
            if (Value is double)
            {
                il.Emit(OpCodes.Ldc_R8, (double)Value);
            }
            else if (Value is bool)
            {
                il.Emit((bool)Value ? OpCodes.Ldc_I4_1 : OpCodes.Ldc_I4_0);
            }
            else
            {
                il.Emit(OpCodes.Ldc_I4, (int)Value);
            }
        }
    }

    /// <summary>A declared variable: a field or a local, found by name when emitted.</summary>
    public sealed class Variable : Expression
    {
        public readonly string Name;
        private readonly Type type;

        public Variable(string name, Type type)
        {
            Name = name;
            this.type = type;
        }

        public override Type Type => type;

        internal override void Emit(ILBuilder builder)
        {
            object slot = builder.Variables[Name];
            if (slot is FieldInfo)
            {
                builder.ILGenerator.Emit(OpCodes.Ldarg_0);
                builder.ILGenerator.Emit(OpCodes.Ldfld, (FieldInfo)slot);
            }
            else
            {
                builder.ILGenerator.Emit(OpCodes.Ldloc, (LocalBuilder)slot);
            }
        }

        /// <summary>Assigning to an indirect writes through to the attribute it is bound to.</summary>
        internal override void EmitStore(ILBuilder builder, Expression value)
        {
            ILGenerator il = builder.ILGenerator;
            object slot = builder.Variables[Name];
            if (type == typeof(ExternalReference))
            {
                Emit(builder);
                builder.EmitAs(value, typeof(object));
                il.Emit(OpCodes.Callvirt, typeof(ExternalReference).GetMethod("SetValue"));
            }
            else if (slot is FieldInfo)
            {
                il.Emit(OpCodes.Ldarg_0);
                builder.EmitAs(value, type);
                il.Emit(OpCodes.Stfld, (FieldInfo)slot);
            }
            else
            {
                builder.EmitAs(value, type);
                il.Emit(OpCodes.Stloc, (LocalBuilder)slot);
            }
        }
    }

    /// <summary>An external reference (attribute name or alias); its value is the ExternalReference
    /// object, which operators and conversions read through.</summary>
    public sealed class Reference : Expression
    {
        public readonly int Index;
        public readonly string Name;

        public Reference(int index, string name)
        {
            Index = index;
            Name = name;
        }

        public override Type Type => typeof(ExternalReference);

        internal override void Emit(ILBuilder builder)
        {
            ILGenerator il = builder.ILGenerator;
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldc_I4, Index);
            il.Emit(OpCodes.Ldstr, Name);
            il.Emit(OpCodes.Call, typeof(ScriptBase).GetMethod("Reference"));
        }

        internal override void EmitStore(ILBuilder builder, Expression value)
        {
            Emit(builder);
            builder.EmitAs(value, typeof(object));
            builder.ILGenerator.Emit(OpCodes.Callvirt, typeof(ExternalReference).GetMethod("SetValue"));
        }
    }

    public sealed class Field : Expression
    {
        public readonly Expression Target;
        public readonly FieldInfo FieldInfo;

        public Field(Expression target, FieldInfo fieldInfo)
        {
            Target = target;
            FieldInfo = fieldInfo;
        }

        public override Type Type => FieldInfo.FieldType;

        internal override IEnumerable<Expression> Children => new[] { Target };

        internal override void Emit(ILBuilder builder)
        {
            builder.Emit(Target);
            builder.ILGenerator.Emit(OpCodes.Ldfld, FieldInfo);
        }

        internal override void EmitStore(ILBuilder builder, Expression value)
        {
            builder.Emit(Target);
            builder.EmitAs(value, FieldInfo.FieldType);
            builder.ILGenerator.Emit(OpCodes.Stfld, FieldInfo);
        }
    }

    /// <summary>A call of a static method (target null) or of a method on the target's value.</summary>
    public sealed class Method : Expression
    {
        public readonly Expression Target;
        public readonly MethodInfo MethodInfo;
        public readonly Expression[] Arguments;

        public Method(Expression target, MethodInfo methodInfo, Expression[] arguments)
        {
            Target = target;
            MethodInfo = methodInfo;
            Arguments = arguments;
        }

        public override Type Type => MethodInfo.ReturnType;

        internal override IEnumerable<Expression> Children
        {
            get
            {
                List<Expression> children = new List<Expression>(Arguments);
                if (Target != null)
                {
                    children.Add(Target);
                }
                return children;
            }
        }

        internal override void Emit(ILBuilder builder)
        {
            if (Target != null)
            {
                builder.Emit(Target);
            }
            ParameterInfo[] parameters = MethodInfo.GetParameters();
            for (int i = 0; i < Arguments.Length; i++)
            {
                builder.EmitAs(Arguments[i], parameters[i].ParameterType);
            }
            builder.ILGenerator.Emit(MethodInfo.IsVirtual ? OpCodes.Callvirt : OpCodes.Call, MethodInfo);
        }
    }

    /// <summary>A unary (Right null) or binary operator, computed by Runtime.Operators.</summary>
    public sealed class Operation : Expression
    {
        public readonly string Operator;
        public readonly Expression Left;
        public readonly Expression Right;

        public Operation(string @operator, Expression left, Expression right)
        {
            Operator = @operator;
            Left = left;
            Right = right;
        }

        internal override IEnumerable<Expression> Children => Right == null ? new[] { Left } : new[] { Left, Right };

        internal override void Emit(ILBuilder builder)
        {
            builder.EmitAs(Left, typeof(object));
            if (Right != null)
            {
                builder.EmitAs(Right, typeof(object));
            }
            builder.ILGenerator.Emit(OpCodes.Call, typeof(Operators).GetMethod(Operator));
        }
    }
}
