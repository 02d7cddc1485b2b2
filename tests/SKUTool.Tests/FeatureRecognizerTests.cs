/*
 * xUnit tests that run the recognizer on small headers written by TestFiles and check its
 * features, required tier, saved report, RAS server rule, define parsing and page count in
 * preview. Each test builds its own FeatureRecognizer_t, and features are compared as the "<sku> -
 * <feature>" lines the main window lists.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SKUTool.Tests
{
    public class FeatureRecognizerTests
    {
        // WordPad (Pro), the Excel viewer (ProPlus) and Help (Pro, here with a value), out of
        // detector order, among defines that name no feature.
        const String MixedHeader = "#define WCEAPPSFE_MODULES_PWORD\n" +
                                   "#define CE_MODULES_FILESYS 1\n" +
                                   "  #  define VIEWERS_MODULES_XLS\n" +
                                   "#define IE_MODULES_HTMLHELP 1\n";

        /// <summary>
        /// Joins tier and feature text as MainForm.OpenCeConfigFile does, so whole lines are
        /// compared in list order.
        /// </summary>
        static String[] FeatureLines(FeatureRecognizer_t FeatureRecognizer)
        {
            return FeatureRecognizer.FeatureList.Cast<Feature_t>()
                                    .Select(Feature => Feature.Sku.String + " - " + Feature.String)
                                    .ToArray();
        }

        [Fact]
        public void FindsFeaturesInDetectorOrderAndWritesTheReport()
        {
            String CeConfigFilePath = TestFiles.WriteHeader(MixedHeader);
            FeatureRecognizer_t FeatureRecognizer = new FeatureRecognizer_t();

            Assert.True(FeatureRecognizer.FindFeatures(CeConfigFilePath, null));
            // The Excel viewer is Professional Plus, which outranks the two Professional features,
            // so it sets the tier.
            Assert.Equal(Sku_t.Id_t.ProPlus, FeatureRecognizer.FeatureList.RequiredSku.Id);
            // Excel, Help, WordPad, though the header defines WordPad first: the list follows
            // detector order, not file order.
            String[] Expected = { "Professional Plus - Microsoft Excel Viewer",
                                  "Professional - Help",
                                  "Professional - WordPad" };
            Assert.Equal(Expected, FeatureLines(FeatureRecognizer));

            // The report goes beside the header file, in the folder TestFiles wrote it to.
            String ResultFilePath = Path.Combine(Path.GetDirectoryName(CeConfigFilePath), "result.txt");
            FeatureRecognizer.WriteResults(ResultFilePath);
            String[] Lines = File.ReadAllLines(ResultFilePath);
            Assert.Equal("SKU Tool Run-Time License Report", Lines[0]);
            Assert.Contains("Platform project: " + CeConfigFilePath, Lines);
            Assert.Contains("Required license: Professional Plus run-time license", Lines);
            foreach (String Line in StringConstants_t.LongResult1(FeatureRecognizer.FeatureList.RequiredSku))
            {
                Assert.Contains(Line, Lines);
            }
            // The last three report lines are the feature lines, in list order.
            Assert.Equal(Expected, Lines.Skip(Lines.Length - 3));
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("pppserver.dll ppp2srvstub.dll\n", false)]
        [InlineData("pppserver.dll\n", true)]
        public void RasServerCountsOnlyForAPppMapWithoutTheStub(String PppMapText, Boolean Counted)
        {
            FeatureRecognizer_t FeatureRecognizer = new FeatureRecognizer_t();

            // With null, as with a map naming the stub, the RAS server is not counted.
            Assert.True(FeatureRecognizer.FindFeatures(TestFiles.WriteHeader("#define CE_MODULES_FILESYS\n", PppMapText), null));
            Assert.Equal(Counted ? new[] { "Professional - RAS Server/PPTP Server" } : new String[0],
                         FeatureLines(FeatureRecognizer));
            // With no optional feature at all, the image needs Core.
            Assert.Equal(Counted ? Sku_t.Id_t.Pro : Sku_t.Id_t.Core, FeatureRecognizer.FeatureList.RequiredSku.Id);
        }

        [Fact]
        public void DefinesAreReadOnlyFromDefineLines()
        {
            CeConfigDefines_t CeConfigDefines = new CeConfigDefines_t();
            // Neither "// #define" nor "#undef" matches, since the pattern needs '#' first on the
            // line, after blanks only, then the word define; with no name read, the result is
            // false.
            Assert.False(CeConfigDefines.ReadDefines(TestFiles.WriteHeader("// #define VIEWERS_MODULES_XLS\n#undef WCEAPPSFE_MODULES_PWORD\n")));
            Assert.False(CeConfigDefines.IsPresent("VIEWERS_MODULES_XLS"));

            // The suffix makes a path to no file in an existing folder, and the fresh GUID names a
            // folder that doesn't exist, so each exception is reached.
            Assert.Throws<FileNotFoundException>(() => new CeConfigDefines_t().ReadDefines(TestFiles.WriteHeader("") + ".missing"));
            Assert.Throws<DirectoryNotFoundException>(() => new CeConfigDefines_t().ReadDefines(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "cebase.h")));
        }

        [Fact]
        public void PrintFitsTheReportOnOnePageAndCarriesFeaturesOnToFurtherPages()
        {
            FeatureRecognizer_t FeatureRecognizer = new FeatureRecognizer_t();
            Assert.True(FeatureRecognizer.FindFeatures(TestFiles.WriteHeader(MixedHeader), null));

            // At the larger size the whole report fits on one page.
            Assert.Equal(1, TestFiles.PreviewPages(1100, FeatureRecognizer.Print));
            // A page too short for more than one line holds one feature each.
            Assert.Equal(3, TestFiles.PreviewPages(210, FeatureRecognizer.Print));
        }
    }
}
