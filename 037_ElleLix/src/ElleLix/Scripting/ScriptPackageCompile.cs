/*
 * Holds the per-compile state and the section compilers that Compile calls. Each compiler parses
 * one text section with the shared Parser, records the first error or warning, and emits IL
 * through the shared ILBuilder. The IL becomes fields with constructor initializers, the
 * Expression method, or a lifecycle method of the dynamic script type. Each compiler retargets
 * ILBuilder's generator, so the order of calls decides where IL lands. In debug mode,
 * NameHierarchy turns dotted reference names into a tree and Build turns that tree into nested
 * types and fields. TypeResolveHandler creates those nested types on demand while the outer type
 * is created.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics.SymbolStore;

using ArchestrA.QuickScript;
using ArchestrA.QuickScript.Emit;
using ArchestrA.QuickScript.Model;
using ArchestrA.QuickScript.Runtime;
using Digest = ArchestrA.QuickScript.Digest;

namespace ElleLix.Scripting
{
	partial class ScriptPackage
	{
		private string BinFolder;
		private bool DebugEnabled;

		private Parser Parser;

		private string TagName;
		private string ScriptName;

		/// <summary>
		/// Only the keys, Assembly objects, are read by Compile; the parser fills the table section
		/// by section.
		/// </summary>
		private Hashtable ReferencedAssemblies;

		private ModuleBuilder ModuleBuilder;
		private TypeBuilder TypeBuilder;
		private ILBuilder ILBuilder;

		/// <summary>
		/// Build increments this before use, so after a reset to 0 the first group type is Tag1.
		/// </summary>
		private int NestedTypeIndex;

		/// <summary>
		/// Holds at most one message. Empty means no problem; a "Warning" prefix means non-fatal.
		/// </summary>
		private string ErrorMessage;
		private int ErrorLine;
		private int ErrorColumn;

		#region Statics
		private static readonly FieldInfo ScriptExchange = typeof(ScriptBase).GetField("ScriptExchange");
		/// <summary>
		/// Filled by the static constructor from IScriptObject.Expression, so the emitted
		/// Expression method has exactly that signature.
		/// </summary>
		private static readonly Type[] ExpessionParameterTypes = null;
		private static readonly MethodInfo EnableDebugSupport = typeof(ExternalReference).GetMethod("EnableDebugSupport");

		static ScriptPackage()
		{
			MethodInfo methodInfo = typeof(IScriptObject).GetMethod("Expression");
			ParameterInfo[] parameterInfos = methodInfo.GetParameters();
			ExpessionParameterTypes = new Type[parameterInfos.Length];
			int i = 0;
			foreach(ParameterInfo parameterInfo in parameterInfos)
				ExpessionParameterTypes[i++] = parameterInfo.ParameterType;
		}
		#endregion

		/// <summary>
		/// Returns at once if a fatal error is already stored. Otherwise it takes the first parser
		/// error, or failing that the first warning, formatted with script name, section and
		/// position. A later section's warning can replace an earlier warning.
		/// </summary>
		private void GetErrorsAndWarnings(string section)
		{
			if(ErrorMessage.Length > 0 && !ErrorMessage.StartsWith("Warning"))
				return; // first error still rules
			foreach(ErrorInfo errorInfo in Parser.Errors)
			{
				ErrorLine = errorInfo.Line;
				ErrorColumn = errorInfo.Column;
				ErrorMessage = String.Format("Script {0} ({1}): {2} (Line: {3}, Col: {4})", ScriptName, section, errorInfo.Message, errorInfo.Line, errorInfo.Column);
				return;
			}
			foreach(ErrorInfo errorInfo in Parser.Warnings)
			{
				ErrorLine = errorInfo.Line;
				ErrorColumn = errorInfo.Column;
				ErrorMessage = String.Format("Warning: Script {0} ({1}): {2} (Line: {3}, Col: {4})", ScriptName, section, errorInfo.Message, errorInfo.Line, errorInfo.Column);
				return;
			}
		}

		/// <summary>
		/// With empty text nothing is added. Each declaration becomes a public field of the script
		/// type, and its initializer IL goes to whatever generator ILBuilder holds at the time,
		/// which is the constructor.
		/// </summary>
		private void CompileDeclarations(string declarationsText)
		{
			if(declarationsText.Length == 0)
				return;
			ILBuilder.DeclarationsAreFields = true;
			Parser.DeclarationsAreFields = true;
			Parser.Parse(declarationsText);
			if(Parser.Tree is ElleLix.QuickScript.Model.Expression)
			{
				// Jig the position to make the error message work on line truncation
				CodeSpan codeSpan = (Parser.Tree as ElleLix.QuickScript.Model.Expression).CodeSpan;
				codeSpan = new CodeSpan(codeSpan.End.Line, codeSpan.End.Column + 1, codeSpan.End.Line, codeSpan.End.Column + 1);
				Parser.Errors.Add(new ErrorInfo("Expected ';'", codeSpan.End.Line, codeSpan.End.Column, codeSpan.End.Line, codeSpan.End.Column));
			}
			GetErrorsAndWarnings("Declarations");
			if(Parser.Errors.Count == 0)
			{
				// Add the fields
				foreach(Statement statement in (IList)(Parser.Tree as IEnumerable))
				{
					Declaration declaration = statement as Declaration;
					// The field is registered in ILBuilder.Variables before its declaration IL is
					// emitted.
					FieldBuilder fieldBuilder = TypeBuilder.DefineField(declaration.VariableName, declaration.Type, FieldAttributes.Public);
					ILBuilder.Variables[declaration.VariableName] = fieldBuilder;
					ILBuilder.Emit(declaration);
				}
				// Merges this section's referenced assemblies into the shared table that Compile
				// turns into library dependencies.
				Parser.GetReferencedAssemblies(ReferencedAssemblies);
			}
		}

		private void CompileExpression(string expressionText)
		{
			if(expressionText.Length == 0)
				return;
			ILBuilder.DeclarationsAreFields = false;
			Parser.DeclarationsAreFields = false;
			Parser.Parse(expressionText);
			// A Statements tree means the expression ended with ';'. It is reported at the end of
			// the first statement.
			if(Parser.Tree is Statements)
			{
				CodeSpan codeSpan = (((Parser.Tree as Statements))[0] as Statement).CodeSpan;
				Parser.Errors.Add(new ErrorInfo("Not expecting ';'", codeSpan.End.Line, codeSpan.End.Column, codeSpan.End.Line, codeSpan.End.Column));
			}
			GetErrorsAndWarnings("Expression");
			if(Parser.Errors.Count > 0)
				return;
			// FamANDAssem | Family (2 | 4 = 6) equals FamORAssem, so the method is protected
			// internal; Final and Virtual are added.
			MethodAttributes methodAttributes = MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Final | MethodAttributes.Virtual | MethodAttributes.HideBySig;
			MethodBuilder methodBuilder = TypeBuilder.DefineMethod("Expression", methodAttributes, typeof(void), ExpessionParameterTypes);
			// Both parameters are marked out. The body stores the value through the first and the
			// quality through the second.
			methodBuilder.DefineParameter(1, ParameterAttributes.Out, null);
			methodBuilder.DefineParameter(2, ParameterAttributes.Out, null);
			ILGenerator generator = methodBuilder.GetILGenerator();
			ILBuilder.ILGenerator = generator;
			ILBuilder.Variables.ClearLocals(); // new method
			ILBuilder.DebugEnabled = false;
			Expression expression = Parser.Tree as Expression;
			// The sequence is: load the first out address, push the value converted to object and
			// store the reference; then load the second address, push the quality, convert it to
			// Int32 and store it.
			generator.Emit(OpCodes.Ldarg_1);
			ILBuilder.Emit(Digest.Coerce.ChangeType(expression, typeof(object)));
			generator.Emit(OpCodes.Stind_Ref);
			generator.Emit(OpCodes.Ldarg_2);
			ILBuilder.Emit(Digest.Digester.GetQuality(expression));
			generator.Emit(OpCodes.Conv_I4);
			generator.Emit(OpCodes.Stind_I4);
			ILBuilder.Emit(new Digest.Return());
			Parser.GetReferencedAssemblies(ReferencedAssemblies);
		}

		private void CompileMethod(string methodName, string methodText)
		{
			// The dummy ';' has length 1, so the debug source-file write below skips it while its
			// document is still defined.
			if(methodText.Length == 0)
				if(methodName == "Startup")
					methodText = ";"; // must generate a dummy else no docuemnt generated
				else
					return;
			ILBuilder.DeclarationsAreFields = false;
			Parser.DeclarationsAreFields = false;
			Parser.Parse(methodText);
			if(Parser.Tree is ElleLix.QuickScript.Model.Expression)
			{
				// Jig the position to make the error message work on line truncation
				CodeSpan codeSpan = (Parser.Tree as ElleLix.QuickScript.Model.Expression).CodeSpan;
				codeSpan = new CodeSpan(codeSpan.End.Line, codeSpan.End.Column + 1, codeSpan.End.Line, codeSpan.End.Column + 1);
				Parser.Errors.Add(new ErrorInfo("Expected ';'", codeSpan.End.Line, codeSpan.End.Column, codeSpan.End.Line, codeSpan.End.Column));
			}
			GetErrorsAndWarnings(methodName);
			if(Parser.Errors.Count > 0)
				return;
			ISymbolDocumentWriter symbolDocumentWriter = null;
			if(DebugEnabled)
			{
				// Write source if debugging
				string documentUrl = DebugFolder + @"\" + TagName + '.' + ScriptName + '.' + methodName + ".qs";
				if(methodText.Length > 1)
				{
					using(StreamWriter streamWriter = File.CreateText(documentUrl))
						streamWriter.Write(methodText);
				}
				symbolDocumentWriter = ModuleBuilder.DefineDocument(documentUrl, System.Guid.Empty, System.Guid.Empty, System.Guid.Empty);
			}
			Type[] parameterTypes = new Type[0];
			// Startup takes the exchange object and Execute takes a timer; OnScan, OffScan and
			// Shutdown take no parameters.
			switch(methodName)
			{
				case "Startup":
					parameterTypes = new Type[]{typeof(IScriptExchange)};
					break;
				case "Execute":
					parameterTypes = new Type[]{typeof(ScriptTimer)};
					break;
			}
			MethodAttributes methodAttributes = MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Final | MethodAttributes.Virtual | MethodAttributes.HideBySig;
			MethodBuilder methodBuilder = TypeBuilder.DefineMethod(methodName, methodAttributes, typeof(void), parameterTypes);
			ILGenerator generator = methodBuilder.GetILGenerator();
			ILBuilder.ILGenerator = generator;
			ILBuilder.Variables.ClearLocals(); // new method
			ILBuilder.SymbolDocumentWriter = symbolDocumentWriter;
			ILBuilder.DebugEnabled = false;
			ILBuilder.CheckForTimeout = methodName == "Execute" && !DebugEnabled; // no embedded polls on timeout methods or in debug mode
			// Startup first stores its argument into the inherited ScriptExchange field, before
			// any user statement runs.
			if(methodName == "Startup")
			{
				// Add the script exchange setup for us to communicate data back to the class
				generator.Emit(OpCodes.Ldarg_0);
				generator.Emit(OpCodes.Ldarg_1);
				generator.Emit(OpCodes.Stfld, ScriptExchange);
				if(DebugEnabled)
				{
					// Set the uri encoded tagname
					Field field = new Field(new Digest.This(), typeof(ScriptBase).GetField("TagName"));
					ConstantString constantString = new ConstantString(TagName);
					ILBuilder.Emit(new Assignment(field, constantString));

					// Now setup the external reference debugging
					ILBuilder.Emit(new ExpressionStatement(new Method(null, EnableDebugSupport, new Expression[]{new Digest.This()})));
				}
			}
			Statements statements = Parser.Tree as Statements;
			// Line information is enabled only for the user statements, after the setup IL above,
			// and the line count restarts at 0 for each method.
			ILBuilder.DebugEnabled = DebugEnabled;
			ILBuilder.LineNumber = 0;
			ILBuilder.Emit(statements);
			ILBuilder.Emit(new Digest.Return());
			Parser.GetReferencedAssemblies(ReferencedAssemblies);
		}
		
		private static string DebugFolder
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "QuickScriptDebug");
			}
		}

		/// <summary>
		/// Creating the QuickScriptDebug folder on the desktop is the only switch for debug output;
		/// Compile checks it once per call.
		/// </summary>
		private static bool DebuggerInfoEnabled
		{
			get
			{
				return Directory.Exists(DebugFolder);
			}
		}

		/// <summary>
		/// A case-insensitive tree of dotted names. Keys are lowercased segments, each node keeps
		/// the spelling of the first name that created it, and Index stays -1 unless a full name
		/// ends at that node.
		/// </summary>
		private class NameHierarchy
		{
			public readonly string Name;
			public int Index;
			public Hashtable Hashtable = new Hashtable();

			public NameHierarchy(string name)
			{
				Name = name;
				Index = -1; // assume not an alias name
			}

			public NameHierarchy() : this(null) {}

			/// <summary>
			/// Adding "Tank.Level" with 0 and then "tank.Temp" with 1 gives one child "Tank" with
			/// children "Level" (Index 0) and "Temp" (Index 1). The root's Name stays null.
			/// </summary>
			public void Add(string name, int index)
			{
				string nameFirst = null;
				string nameRemainder = null;
				int dotIndex = name.IndexOf('.');
				if(dotIndex < 0)
					nameFirst = name;
				else
				{
					nameFirst = name.Substring(0, dotIndex);
					nameRemainder = name.Substring(dotIndex + 1, name.Length - dotIndex - 1);
				}
				// Adding the same full name twice overwrites its Index with the later value.
				string key = nameFirst.ToLower();
				if(!Hashtable.ContainsKey(key))
					Hashtable[key] = new NameHierarchy(nameFirst);
				NameHierarchy nameHierarchy = (NameHierarchy)Hashtable[key];

				// All dotted levels except the last
				if(nameRemainder != null)
					nameHierarchy.Add(nameRemainder, index);
				else
					nameHierarchy.Index = index; // We know the index corresponding to an alias name
			}
		}

		// I am using the event handler as a semiphore so I can get control after the event is triggered and
		// create the assembly handler as per the event. This makes everything on the same thread and deadlock
		// free.
		private class TypeResolveHandler
		{
			private Module Module;
			private Hashtable Hashtable;

			public TypeResolveHandler(Module module, Hashtable hashtable)
			{
				Module = module;
				Hashtable = hashtable;
			}

			/// <summary>
			/// Creates the builder stored under the requested type name and answers with the
			/// dynamic assembly, so the runtime finds the now-created type there.
			/// </summary>
			public Assembly ResolveEvent(Object sender, ResolveEventArgs args)
			{
				((TypeBuilder)Hashtable[args.Name]).CreateType();
				return Module.Assembly;
			}
		}

		// Details
		private void Build(NameHierarchy nameHierarchy, TypeBuilder typeBuilder, Hashtable hashtable)
		{
			// Turns the name tree into types recursively, starting with the script type as parent.
			Type type = typeof(ExternalReference);
			// A node that is also a full name takes the alias branch only, so its children get no
			// types.
			if(nameHierarchy.Index == -1) // not an alias name
			{
				TypeBuilder groupTypeBuilder = null;
				// Each named group node becomes a nested type deriving from ExternalReference plus
				// a parent field named after the node. The root, with a null name, attaches its
				// children directly to the script type.
				if(nameHierarchy.Name != null)
					groupTypeBuilder = typeBuilder.DefineNestedType("Tag" + (NestedTypeIndex += 1), TypeAttributes.NestedPublic, type);
				foreach(NameHierarchy subNameHierarchy in nameHierarchy.Hashtable.Values)
					Build(subNameHierarchy, groupTypeBuilder != null? groupTypeBuilder : typeBuilder, hashtable);
				if(nameHierarchy.Name != null)
					hashtable[groupTypeBuilder.Name] = groupTypeBuilder;
				if(groupTypeBuilder != null)
					typeBuilder.DefineField(nameHierarchy.Name, groupTypeBuilder, FieldAttributes.Public);
			}
			else if(nameHierarchy.Name != null) // alias name
			{
				// Create a nested type for interpreting the value and attaching it to 
				// the ExternalReference class.

				TypeBuilder aliasTypeBuilder = typeBuilder.DefineNestedType("T" + nameHierarchy.Index, TypeAttributes.NestedPublic, typeof(ExternalReferenceDebug));
				typeBuilder.DefineField(nameHierarchy.Name, aliasTypeBuilder, FieldAttributes.Public);
				hashtable[aliasTypeBuilder.Name] = aliasTypeBuilder;
			}
		}
	}
}
