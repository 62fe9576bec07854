/*
 * End-to-end tests of the main window's jobs. They build an Excel workbook with ClosedXML, set
 * frmMain's private fields and call its private methods and button handlers through reflection,
 * then check the files, label text and button states each step leaves. The steps depend on one
 * another in order: convertToTsv writes input.txt, initializeR starts R from the saved Env config,
 * btnRun_Click fits the GLM, and btnOutput_Click writes the Word report and the Excel table.
 * Parallel runs are turned off for the whole assembly because the tests share the config file,
 * environment variables and the current directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CpusStandardizationByGLM.Tests
{
	/// <summary>
	/// The window's jobs, run through frmMain's own (private) methods as its buttons run them.
	/// </summary>
	public class ProgramTests
	{
		static ProgramTests()
		{
			// Env keeps its config under ApplicationData ($XDG_CONFIG_HOME here): keep the tests' apart.
			System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", newFolder());
		}

		/// <summary>
		/// Returns a new, empty, uniquely named temp folder ending in a separator, so callers can
		/// append file names directly.
		/// </summary>
		internal static string newFolder()
		{
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Calls a private instance method of frmMain by name. Exceptions thrown inside it arrive
		/// wrapped in TargetInvocationException.
		/// </summary>
		private static object call(frmMain form, string method, params object[] args)
		{
			return typeof(frmMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		/// <summary>
		/// Reads a private field of frmMain, such as a control or the R engine, cast to T.
		/// </summary>
		private static T field<T>(frmMain form, string name)
		{
			return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/// <summary>
		/// A workbook as a user brings it: Year, Month, Area, CPUE; years 2001 to 2012 without 2005.
		/// </summary>
		private static string workbook(string folder)
		{
			var file = folder + "catch.xlsx";
			// The fixed seed makes the CPUE values the same on every run.
			var random = new Random(7);
			using (var book = new XLWorkbook())
			{
				var ws = book.AddWorksheet("data");
				ws.Cell(1, 1).Value = "Year"; ws.Cell(1, 2).Value = "Month"; ws.Cell(1, 3).Value = "Area"; ws.Cell(1, 4).Value = "CPUE";
				var row = 2;
				// This gives 11 years × 12 months × 2 areas = 264 data rows. The GLM test later
				// expects 10, 11 and 1 degrees of freedom for these factors and 241 residual ones.
				foreach (var year in Enumerable.Range(2001, 12).Where(y => y != 2005))
					for (var month = 1; month <= 12; month++)
						foreach (var area in new[] { "North", "South" })
						{
							ws.Cell(row, 1).Value = year; ws.Cell(row, 2).Value = month; ws.Cell(row, 3).Value = area;
							// About one value in five is zero, so the GLM must cope with zero
							// catches. Other values grow with the year and are 1.5 times larger in
							// North.
							ws.Cell(row, 4).Value = random.Next(5) == 0 ? 0.0 : Math.Round((year - 1990) * (area == "North" ? 1.5 : 1.0) * random.NextDouble(), 3);
							row++;
						}
				book.SaveAs(file);
			}
			return file;
		}

		/// <summary>
		/// Performs the import step: stores the workbook path and its folder, with a trailing
		/// separator, in frmMain's private fields, then calls convertToTsv, which writes input.txt
		/// into that folder.
		/// </summary>
		private static frmMain imported(string file)
		{
			var form = new frmMain();
			typeof(frmMain).GetField("originalFile_", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, file);
			typeof(frmMain).GetField("inputPath_", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, Path.GetDirectoryName(file) + Path.DirectorySeparatorChar);
			call(form, "convertToTsv", file);
			return form;
		}

		/// <summary>
		/// Saves an Env config pointing at R's bin folder on this machine, because initializeR
		/// reads it. It then imports a fresh workbook into folder and runs the GLM button's
		/// handler, whose outputs land in folder.
		/// </summary>
		private static frmMain ranGlm(string folder)
		{
			var env = new Env { RBinPath = "/usr/lib/R/bin/" };
			env.SaveConfig();
			var form = imported(workbook(folder));
			Assert.True((bool)call(form, "initializeR"));
			call(form, "btnRun_Click", null, EventArgs.Empty);
			return form;
		}

		[Fact]
		public void EnvSavesRPathForTheNextStart()
		{
			var folder = newFolder();
			var env = new Env { RBinPath = folder };
			// RExists only checks that RBinPath is an existing folder, so any temp folder passes.
			Assert.True(env.RExists());
			env.SaveConfig();
			// A new Env reads config.json in its constructor, so it sees the path just saved.
			Assert.Equal(folder, new Env().RBinPath);
			env.RBinPath = folder + "missing";
			Assert.False(env.RExists());
		}

		[Fact]
		public void ImportWritesTabSeparatedRowsUpToTheFirstEmptyRow()
		{
			var folder = newFolder();
			using (var book = new XLWorkbook())
			{
				var ws = book.AddWorksheet("first");
				ws.Cell(1, 1).Value = "Year"; ws.Cell(1, 2).Value = "CPUE";
				ws.Cell(2, 1).Value = 2001; ws.Cell(2, 2).Value = 1.25;
				ws.Cell(3, 1).Value = 2002; ws.Cell(3, 2).Value = 0;
				// Row 4 is left empty, so the import stops there and the 2004 row is not written.
				// The second worksheet is ignored.
				ws.Cell(5, 1).Value = 2004; ws.Cell(5, 2).Value = 3;
				book.AddWorksheet("second").Cell(1, 1).Value = "other";
				book.SaveAs(folder + "small.xlsx");
			}
			var form = imported(folder + "small.xlsx");
			// Cells come out as displayed values joined by tabs: 0 becomes "0" and 1.25 becomes
			// "1.25".
			Assert.Equal(new[] { "Year\tCPUE", "2001\t1.25", "2002\t0" }, File.ReadAllLines(folder + "input.txt"));
			// After import only 'Run GLM' is enabled. 'create output' waits for a finished GLM.
			Assert.Equal("convert finished. please Run GLM.", field<Label>(form, "lblMsg").Text);
			Assert.True(field<Button>(form, "btnRun").Enabled);
			Assert.False(field<Button>(form, "btnOutput").Enabled);
		}

		[Fact]
		public void RIsFoundFromTheSavedConfigAtStart()
		{
			new Env { RBinPath = "/usr/lib/R/bin/" }.SaveConfig();
			var form = new frmMain();
			Assert.True((bool)call(form, "initializeR"));
			Assert.Equal("/usr/lib/R/bin/", field<TextBox>(form, "txtRPath").Text);
			var file = newFolder() + "answer.txt";
			// Evaluate returns nothing, so R writes 42 to a file to show that the statement ran.
			// An R error must surface as InvalidOperationException, as the REngine stub throws it.
			field<RDotNet.REngine>(form, "rEngine_").Evaluate("write(6 * 7, \"" + file + "\")");
			Assert.Equal("42", File.ReadAllText(file).Trim());
			Assert.Throws<InvalidOperationException>(() => field<RDotNet.REngine>(form, "rEngine_").Evaluate("stop(\"no\")"));
		}

		[Fact]
		public void RunGlmWritesAnovaAndStandardizedCpue()
		{
			var folder = newFolder();
			var form = ranGlm(folder);
			Assert.Equal("GLM finished. please push 'create output'", field<Label>(form, "lblMsg").Text);
			Assert.True(field<Button>(form, "btnOutput").Enabled);
			// input.txt is expected to be deleted once the GLM has run.
			Assert.False(File.Exists(folder + "input.txt"));
			var anova = File.ReadAllLines(folder + "ANOVA and r2 KAW with NA year.csv");
			// The third line holds r2 as quoted "name=value" text in its second column, and the
			// value must lie between 0.01 and 0.99.
			var r2 = double.Parse(anova[2].Split(',')[1].Trim('"').Split('=')[1]);
			Assert.InRange(r2, 0.01, 0.99);
			// Term rows start at the fifth line in model order and end with Residuals. The third
			// column holds degrees of freedom, and Residuals has NA in the seventh.
			var rows = anova.Skip(4).Select(l => l.Split(',')).ToArray();
			Assert.Equal(new[] { "\"Year\"", "\"Month\"", "\"Area\"", "\"Residuals\"" }, rows.Select(r => r[1]));
			// Worked example: 11 years give 10, 12 months 11 and 2 areas 1, leaving 264 − 1 − 10 −
			// 11 − 1 = 241 residual degrees of freedom.
			Assert.Equal(new[] { "10", "11", "1", "241" }, rows.Select(r => r[2]));
			Assert.Equal("NA", rows[3][6]);
			var standardized = File.ReadAllLines(folder + "Standardized CPUE0.1mean(CPUE) KAW with NA year.csv");
			Assert.Equal(5, standardized[0].Split(',').Length);
			// One row per year with data, so 2005 is absent, and five columns.
			Assert.Equal(Enumerable.Range(2001, 12).Where(y => y != 2005).Select(y => y.ToString()), standardized.Skip(1).Select(l => l.Split(',')[0]));
			// Under the REngine stub these come from its win.metafile replacement, which writes
			// blank but valid EMF files.
			Assert.All(new[] { "plot.emf", "hist.emf", "qqplot.emf" }, f => Assert.True(File.Exists(folder + f)));
		}

		[Fact]
		public void CreateOutputWritesTheReportAndTheTable()
		{
			var folder = newFolder();
			var form = ranGlm(folder);
			// r2 is taken after the equals sign, with quotes and spaces trimmed, so it can be
			// compared with the report text.
			var r2 = File.ReadAllLines(folder + "ANOVA and r2 KAW with NA year.csv")[2].Split('=')[1].Trim('"', ' ');
			call(form, "btnOutput_Click", null, EventArgs.Empty);
			Assert.Equal("OUTPUT is finished", field<Label>(form, "lblMsg").Text);
			using (var doc = WordprocessingDocument.Open(folder + "Output(catch).docx", false))
			{
				var text = doc.MainDocumentPart.Document.Body.InnerText;
				Assert.Contains("R squared: " + r2, text);
				Assert.DoesNotContain("@", text);
				var table = doc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableRow>()
					.Select(r => r.Elements<DocumentFormat.OpenXml.Wordprocessing.TableCell>().Select(c => c.InnerText).ToArray()).ToArray();
				// Table row 1 is the Year term: its name, 10 degrees of freedom, then a value with
				// exactly two decimals. Row 4 is Residuals, and its last two cells are blank.
				Assert.Equal(new[] { "Year", "10" }, table[1].Take(2));
				Assert.Matches(@"^\d+\.\d\d$", table[1][2]);
				Assert.Equal(new[] { "Residuals", "241" }, table[4].Take(2));
				Assert.Equal(new[] { "", "" }, table[4].Skip(4));
				var pictures = doc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Drawing.Blip>()
					.Select(b => doc.MainDocumentPart.GetPartById(b.Embed).ContentType).ToArray();
				// All three plots must be embedded as EMF parts, the type that the DocX stub's
				// AddImage picks for the .emf extension.
				Assert.Equal(new[] { "image/x-emf", "image/x-emf", "image/x-emf" }, pictures);
			}
			using (var book = new XLWorkbook(folder + "data(OBS+EST CPUE+CI)catch.xlsx"))
			{
				var ws = book.Worksheets.First();
				// The table lists every year from 2001 to 2012 in rows 2 to 13, including 2005.
				// That row 6 has an empty second column, while the 2006 row has a value shown with
				// two decimals.
				Assert.Equal(Enumerable.Range(2001, 12), Enumerable.Range(2, 12).Select(r => ws.Cell(r, 1).GetValue<int>()));
				Assert.True(ws.Cell(6, 2).IsEmpty());
				Assert.False(ws.Cell(7, 2).IsEmpty());
				Assert.Equal("#0.00", ws.Cell(7, 3).Style.NumberFormat.Format);
			}
			// The intermediate CSV and EMF files are expected to be removed once the report is
			// written.
			Assert.DoesNotContain(Directory.GetFiles(folder), f => f.EndsWith(".csv") || f.EndsWith(".emf"));
		}
	}
}
