/*
 * Compiles one script into a saved dynamic assembly and hands the resulting bytes back through
 * native value handles. Compile reads each text section through the imported native getters. It
 * builds one public type deriving from ScriptBase and compiles the declarations, the expression
 * and the five lifecycle sections into it, using helpers from the other part of this partial
 * class. It saves the assembly to BinFolder, reads the file back and deletes it. Results go back
 * through the native setters. Instance fields carry state between the helpers and are reset at the
 * start of each call. A message starting with "Warning" does not count as failure.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics.SymbolStore;
using System.Runtime.InteropServices;
using System.Security;

using ArchestrA.QuickScript;
using ArchestrA.QuickScript.Emit;
using ArchestrA.QuickScript.Digest;
using ArchestrA.QuickScript.Model;
using ArchestrA.QuickScript.Runtime;
using Digest = ArchestrA.QuickScript.Digest;

namespace ElleLix.Scripting
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("85963980-46df-459d-8a96-2a2af70f458f")]
	public partial class ScriptPackage
	{
		#region Win32 functions
		/// <summary>
		/// Native accessors for the caller's value objects. Strings come back as BSTRs, and the
		/// element indexes Compile passes start at 1.
		/// </summary>
		[DllImport("ScriptPackage.dll", CharSet=CharSet.Unicode), SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.BStr)]
		private static extern string GetMxValueString(IntPtr rawMxValue);

		[DllImport("ScriptPackage.dll"), SuppressUnmanagedCodeSecurity]
		private static extern void PutMxValueInteger(IntPtr rawMxValue, Int32 value);

		[DllImport("ScriptPackage.dll", CharSet=CharSet.Unicode), SuppressUnmanagedCodeSecurity]
		private static extern void PutMxValueString(IntPtr rawMxValue, string value);

		[DllImport("ScriptPackage.dll"), SuppressUnmanagedCodeSecurity]
		private static extern void PutMxValueBlob(IntPtr rawMxValue, [MarshalAs(UnmanagedType.LPArray)] byte[] value, int size);

		[DllImport("ScriptPackage.dll"), SuppressUnmanagedCodeSecurity]
		private static extern int GetMxValueElementCount(IntPtr rawMxValue);

		[DllImport("ScriptPackage.dll", CharSet = CharSet.Unicode), SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.BStr)]
		private static extern string GetMxValueElementString(IntPtr rawMxValue, int index);

		[DllImport("ScriptPackage.dll", CharSet=CharSet.Unicode), SuppressUnmanagedCodeSecurity]
		private static extern void PutMxValueElementString(IntPtr rawMxValue, int index, string value);

		[DllImport("ScriptPackage.dll"), SuppressUnmanagedCodeSecurity]
		private static extern void PutMxValueElementInteger(IntPtr rawMxValue, int index, int value);
		#endregion

	   /// <summary>
	   /// Nothing is returned. On failure the error message, line and column are written; on
	   /// success they are cleared and the binary, dependency names and reference data are written
	   /// as well.
	   /// </summary>
	   public void Compile(
		 string libraryPath, string repositoryPath, string tagName, string scriptName, string compilerAssemblyFile, string compilerTypeName,
		 IntPtr outputAssemblyName, IntPtr aliases, IntPtr declarationsText, IntPtr startupText, IntPtr onScanText, IntPtr expression, IntPtr executeText, IntPtr offScanText, IntPtr shutdownText,
		 IntPtr binary, IntPtr errorMessage, IntPtr errorLine,  IntPtr errorColumn, IntPtr libaryDependencies, IntPtr externalReferences, IntPtr externalReferenceFlags, IntPtr aliasReferenceFlags)	
		{
			byte[] assemblyBytes = null;

			// Resetting the per-compile state here lets one instance compile again. The helpers in
			// the other part read and write these fields.
			ErrorMessage = "";
			BinFolder = Path.GetDirectoryName(Assembly.GetAssembly(GetType()).Location);
			Parser = new Parser();
			ILBuilder = new ILBuilder();
			ReferencedAssemblies = new Hashtable();
			IList libraryDependencies = new ArrayList();

			TagName = tagName;
			ScriptName = scriptName;
			// Debug output is on only when the desktop debug folder exists (see
			// DebuggerInfoEnabled).
			DebugEnabled = DebuggerInfoEnabled;
			NestedTypeIndex = 0;

			// Add all the aliases
			int aliasesCount = GetMxValueElementCount(aliases);
			// Element indexes are 1-based, so for 3 aliases the reads use indexes 1, 2 and 3.
			for(int i = 0; i < aliasesCount; i++)
				ExternalReferences.AddAlias(GetMxValueElementString(aliases, i + 1));

			try
			{
				// Build the dynamic assembly and the dynamic type following the chain Module->Script->[Statements]->[Methods]->[Statements].
				// Methods can call methods and methods can hold statements that have methods
				AssemblyName assemblyName = new AssemblyName();
				assemblyName.Name = GetMxValueString(outputAssemblyName);
				string filename = assemblyName.Name + ".dll";
				Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
				// Save-only access: the assembly is written to BinFolder and read back as bytes,
				// not run in this domain.
				AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Save, BinFolder);
				if(DebugEnabled)
				{
					// Uses the DebuggableAttribute(bool, bool) constructor, found by reflection,
					// with both flags true.
					CustomAttributeBuilder customAttributeBuilder = new CustomAttributeBuilder(typeof(System.Diagnostics.DebuggableAttribute).GetConstructor(new Type[]{typeof(bool), typeof(bool)}), new Object[]{true, true});
					assemblyBuilder.SetCustomAttribute(customAttributeBuilder);
				}
				// The last argument requests symbol information only in debug mode. This is what
				// lets CompileMethod define source documents.
				ModuleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name, filename, DebugEnabled);
				// Every field and method compiled below is added to this single type.
				TypeBuilder = ModuleBuilder.DefineType("ArchestrA.Scripting.Script", TypeAttributes.Public, typeof(ScriptBase));
				// A parameterless constructor whose IL first calls the ScriptBase constructor.
				// Declaration initializers are emitted into it next.
				ConstructorBuilder constructorBuilder = TypeBuilder.DefineConstructor(MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.HideBySig | MethodAttributes.SpecialName | MethodAttributes.RTSpecialName,
					CallingConventions.Standard, new Type[0]);
				ILGenerator generator = constructorBuilder.GetILGenerator();
				ILBuilder.ILGenerator = generator;
				generator.Emit(OpCodes.Ldarg_0);
				generator.Emit(OpCodes.Call, typeof(ScriptBase).GetConstructor(new Type[0]));

				// Fill the hashtable
				ILBuilder.DebugEnabled = false;
				ILBuilder.FieldScriptExchange = ScriptExchange;
				CompileDeclarations(GetMxValueString(declarationsText));
				// Closes the constructor body. This must happen before the section compilers run,
				// because each of them points ILBuilder at a new method's generator.
				ILBuilder.Emit(new Digest.Return());

				// Parse, write qs file and compile
				if(ErrorMessage.Length == 0 || ErrorMessage.StartsWith("Warning"))
				{
					CompileExpression(GetMxValueString(expression));
					CompileMethod("Startup", GetMxValueString(startupText));
					CompileMethod("OnScan", GetMxValueString(onScanText));
					CompileMethod("Execute", GetMxValueString(executeText));
					CompileMethod("OffScan", GetMxValueString(offScanText));
					CompileMethod("Shutdown", GetMxValueString(shutdownText));
				}

				if(ErrorMessage.Length == 0 || ErrorMessage.StartsWith("Warning"))
				{
					// Now fill in the tree
					if(DebugEnabled)
					{
						// Maps generated nested type names to their builders, so
						// TypeResolveHandler can create a nested type when creating the outer type
						// asks for it.
						Hashtable typeBuilders = new Hashtable();
						TypeResolveHandler typeResolveHandler = new TypeResolveHandler(ModuleBuilder, typeBuilders);
						ResolveEventHandler resolveEventHandler = new ResolveEventHandler(typeResolveHandler.ResolveEvent);
						AppDomain.CurrentDomain.TypeResolve += resolveEventHandler;
						NameHierarchy nameHierarchy = new NameHierarchy();
						int index = 0;
						// Each reference string is cut at its first '[' and filed with its list
						// position. For example, "a.b[2]" at position 0 becomes node a, then b,
						// with Index 0.
						foreach(ExternalReference reference in ExternalReferences.List)
							nameHierarchy.Add(reference.ReferenceString.Split('[')[0], index++);
						Build(nameHierarchy, TypeBuilder, typeBuilders);
						Type scriptType = TypeBuilder.CreateType();
						// Mono raises no TypeResolve for nested types: create the ones still open.
						foreach(TypeBuilder nestedTypeBuilder in typeBuilders.Values)
							if(!nestedTypeBuilder.IsCreated())
								nestedTypeBuilder.CreateType();
						// Walks all nested types while the resolve handler is still attached. The
						// handler is detached on the next line.
						RecurseNestedTypes(scriptType);
						AppDomain.CurrentDomain.TypeResolve -= resolveEventHandler;
					}
					else
						TypeBuilder.CreateType();
					assemblyBuilder.Save(filename);
				}

				// Handle the external references
				foreach(Assembly assembly in ReferencedAssemblies.Keys)
					libraryDependencies.Add(assembly.GetName().Name);

				// Open the file to determine the size
				if(ErrorMessage.Length == 0 || ErrorMessage.StartsWith("Warning"))
				{
					// Determine the assembly size
					string assemblyFile = Path.Combine(BinFolder, filename);
					// The saved file is read whole into memory and then deleted, so only the bytes
					// remain after this call.
					using(FileStream fileStream = File.OpenRead(assemblyFile))
					{
						assemblyBytes = new byte[fileStream.Length];
						fileStream.Read(assemblyBytes, 0, (int)fileStream.Length);
					}

					// Delete temporary files
					File.Delete(assemblyFile);
				}
			}
			catch(Exception exception) 
			{
				// An exception becomes a message that never starts with "Warning", so it always
				// takes the failure branch below.
				ErrorMessage = "Internal QuickScript compiler error: " + exception.Message;
			}

			// On failure, only the error outputs are written; the binary and reference outputs are
			// left as they were.
			if(ErrorMessage.Length > 0 && !ErrorMessage.StartsWith("Warning"))
			{
				PutMxValueString(errorMessage, ErrorMessage);
				PutMxValueInteger(errorLine, ErrorLine);
				PutMxValueInteger(errorColumn, ErrorColumn);
				return;
			}
			// Success includes the warnings-only case, so warning text is not passed back here.
			PutMxValueString(errorMessage, "");
			PutMxValueInteger(errorLine, 0);
			PutMxValueInteger(errorColumn, 0);

			// Pass the compiled byte code to the caller
			PutMxValueBlob(binary, assemblyBytes, assemblyBytes.Length);

			// Pass along external assembly references
			int indexLibraryDependencies = 1;
			foreach(string libraryDependency in libraryDependencies)
				PutMxValueElementString(libaryDependencies, indexLibraryDependencies++, libraryDependency);
			// The counter is restarted at 1 and reused as the slot index for alias flags.
			indexLibraryDependencies = 1;

			// Tell the runtime where the Register and Invoke functions are.
			{
				int index2 = 1;
				// Aliases write only their flags, to their own slot sequence; other references
				// write string and flags at a shared index. For example, the list alias, ref,
				// alias fills alias slots 1 and 2 and reference slot 1.
				foreach(ExternalReference reference in ExternalReferences.List)
					if(reference.IsAlias)
						PutMxValueElementInteger(aliasReferenceFlags, indexLibraryDependencies++, reference.Flags); // write it out in creation order
					else
					{
						PutMxValueElementString(externalReferences, index2, reference.ReferenceString);
						PutMxValueElementInteger(externalReferenceFlags, index2++, reference.Flags);
					}
			}
		}

		/// <summary>
		/// Calls GetNestedTypes depth-first over the whole nested tree and returns nothing.
		/// </summary>
		private void RecurseNestedTypes(Type type)
		{
			foreach(Type nestedType in type.GetNestedTypes())
				RecurseNestedTypes(nestedType);
		}
	}
}
