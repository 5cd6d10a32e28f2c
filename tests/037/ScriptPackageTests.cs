/*
 * Checks ScriptPackage compilation through PackageCompiler. A successful compile yields a loadable
 * assembly, the dependency list, read or write flags for each referenced attribute and flags for
 * each alias. A failing compile yields a message naming the section, a one-based line and column,
 * an empty binary and no references. The Scripts collection keeps these tests from running in
 * parallel with other classes in the same collection.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace ElleLix.Tests.ScriptPackage
{
    [Collection("Scripts")]
    public class ScriptPackageTests
    {
        [Fact]
        public void CompilesSectionsIntoScriptAssemblyWithReferencesAndDependencies()
        {
            // Tank1.Level is only read, while Tank1.Alarm and Tank1.Count are only assigned, which
            // gives the flags 1 and 2 asserted below. Limit is passed as an alias and used only in
            // the expression.
            CompiledPackage package = PackageCompiler.Compile(
                declarations: "dim count as integer = 1; dim site as System.Uri;",
                expression: "Tank1.Level > Limit",
                execute: "IF Tank1.Level * 2 >= 100 THEN Tank1.Alarm = true; ELSE Tank1.Alarm = false; count = count + 1; ENDIF;",
                shutdown: "Tank1.Count = count;",
                aliases: new[] { "Limit" });

            Assert.Equal("", package.Error);
            Assert.Equal(new[] { "System" }, package.Dependencies);
            Assert.Equal(1, package.References["Tank1.Level"]);  // read
            Assert.Equal(2, package.References["Tank1.Alarm"]);  // written
            Assert.Equal(2, package.References["Tank1.Count"]);
            Assert.Equal(new[] { 1 }, package.AliasFlags);       // the alias, read by the expression
            Assembly assembly = Assembly.Load(package.Binary);
            System.Type script = assembly.GetType("ArchestrA.Scripting.Script");
            Assert.Equal(typeof(ArchestrA.QuickScript.Runtime.ScriptBase), script.BaseType);
            // The test expects the declared variables to be the first two public fields of the
            // generated type, in declaration order; Take(2) ignores any fields after them.
            Assert.Equal(new[] { "count", "site" }, script.GetFields().Select(f => f.Name).Take(2));
        }

        /// <summary>
        /// Columns are one-based. In "Tank1.Out = (1 + ;" the ';' is the 18th character. The second
        /// line of the ENDIF case is 31 characters long, so the missing ENDIF is reported at column
        /// 32, just past its end. Likewise "Tank1.Out + 1" has 13 characters, so the missing ';' is
        /// at column 14.
        /// </summary>
        [Theory]
        [InlineData("Tank1.Out = (1 + ;", "Script Script1 (Execute): Unexpected ';' (Line: 1, Col: 18)", 1, 18)]
        [InlineData("x = 1;", "Script Script1 (Execute): 'x' is not declared (Line: 1, Col: 1)", 1, 1)]
        [InlineData("Tank1.Out = 1;\nIF Tank1.In THEN Tank1.Out = 2;", "Script Script1 (Execute): Expected ENDIF (Line: 2, Col: 32)", 2, 32)]
        [InlineData("Tank1.Out + 1", "Script Script1 (Execute): Expected ';' (Line: 1, Col: 14)", 1, 14)]
        public void SyntaxErrorComesBackAsErrorWithPosition(string execute, string message, int line, int column)
        {
            CompiledPackage package = PackageCompiler.Compile(execute: execute);

            Assert.Equal(message, package.Error);
            Assert.Equal(line, package.ErrorLine);
            Assert.Equal(column, package.ErrorColumn);
            Assert.Empty(package.Binary);
            Assert.Empty(package.References);
        }

        [Fact]
        public void FirstErrorInSectionOrderIsKept()
        {
            // Startup and Execute also contain errors, yet only the Expression error comes back.
            // Its column 16 is the trailing ';' in "Tank1.Level > 5;", which is not allowed in an
            // expression.
            CompiledPackage package = PackageCompiler.Compile(expression: "Tank1.Level > 5;", startup: "Tank1.Out = ;", execute: "dim;");

            Assert.Equal("Script Script1 (Expression): Not expecting ';' (Line: 1, Col: 16)", package.Error);
        }

        [Fact]
        public void DeclarationsSectionTakesOnlyDeclarations()
        {
            // "dim a as integer; " is 18 characters long, so column 19 is the start of the
            // assignment that follows the declaration.
            CompiledPackage package = PackageCompiler.Compile(declarations: "dim a as integer; Tank1.Out = 1;");

            Assert.Equal("Script Script1 (Declarations): Only declarations are allowed here (Line: 1, Col: 19)", package.Error);
        }
    }
}
