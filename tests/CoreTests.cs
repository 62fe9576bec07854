/*
 * Unit tests for the CalroTro.Core helpers, which are mostly the unshown ones. Each test builds
 * its inputs, often in a fresh temp folder from ProgramTests.newFolder, calls one helper and
 * asserts the exact text, numbers or files that come back. The expected values double as worked
 * examples of the helpers' rules: flag arithmetic, coordinate formatting, argument matching and
 * validation. Some tests touch process-wide state, such as ELog's dated file in the program's
 * folder and the current directory. The assembly-wide setting in ProgramTests makes them run one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CalroTro.Core;
using CalroTro.Core.Coordinate;
using CalroTro.Core.Environment;
using CalroTro.Core.IO;
using CalroTro.Core.Serialization;
using Xunit;

namespace CpusStandardizationByGLM.Tests
{
	public class CoreTests
	{
		[Fact]
		public void ErrorInfoRecordsLogsCopiesAndClears()
		{
			var log = System.IO.Path.Combine(ProgramTests.newFolder(), "error.log");
			var error = new ErrorInfo { ErrorLogger = new Logger(log) };
			// SetError is expected to keep the message and object, to write to the ErrorLogger
			// file and to write to ELog's daily file, where ELog.Error joins message and object
			// with " : ".
			error.SetError("bad value", 42);
			Assert.True(error.HasError);
			Assert.Equal(42, error.Object);
			Assert.Contains("bad value", File.ReadAllText(log));
			// ELog's file is the program folder plus "ELog", the eight-digit yyyyMMdd date and
			// ".log". A run that crosses midnight could look in the wrong file.
			var eLog = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ELog" + DateTime.Now.ToString("yyyyMMdd") + ".log");
			Assert.Contains("bad value : 42", File.ReadAllText(eLog));

			// With an exception, Message is expected to be the title followed by each message down
			// the InnerException chain, one per line, as ExceptionMessage.GetExceptionMessage
			// builds it. ELog gets the exception's full ToString instead.
			error.SetError("reading", new InvalidOperationException("outer", new IOException("inner")), null);
			Assert.Equal("reading" + System.Environment.NewLine + "outer" + System.Environment.NewLine + "inner", error.Message);
			Assert.Contains("reading : System.InvalidOperationException: outer", File.ReadAllText(eLog));

			// SetOther is expected to copy the error state into another ErrorInfo. Clear resets
			// HasError and leaves Message as an empty string, not null.
			var other = new ErrorInfo();
			error.SetOther(other);
			Assert.True(other.HasError);
			Assert.Equal(error.Message, other.Message);
			error.Clear();
			Assert.False(error.HasError);
			Assert.Equal("", error.Message);
		}

		[Fact]
		public void LoggerAppendsOverwritesAndNamesDateFiles()
		{
			var folder = ProgramTests.newFolder();
			// Write appends one line per call, while Overwrite replaces the whole file with its
			// single line.
			var one = new Logger(folder + "one.log");
			one.Write("a");
			one.Write("b");
			Assert.Equal(new[] { "a", "b" }, File.ReadAllLines(folder + "one.log"));
			one.Overwrite("c");
			Assert.Equal(new[] { "c" }, File.ReadAllLines(folder + "one.log"));

			// Given a folder, a prefix and a suffix, the file is named prefix, eight date digits,
			// suffix, then ".log". Each WriteWithDate line is expected to end with " => " and the
			// text.
			new Logger(folder, "pre_", "_suf").WriteWithDate("d");
			Assert.EndsWith(" => d", File.ReadAllText(folder + "pre_" + DateTime.Now.ToString("yyyyMMdd") + "_suf.log").Trim());
		}

		[Fact]
		public void FlagsSetClearAndTest()
		{
			// Worked example: BIT03 | BIT05 gives 20 and clearing BIT03 leaves 16. So BIT03 is the
			// value 4, the third bit counting from 1, and BIT05 supplies 16.
			var value = Flags.SetFlag(0, Flags.BIT03 | Flags.BIT05, true);
			Assert.Equal(20, value);
			Assert.True(Flags.IsSet(value, Flags.BIT03));
			value = Flags.SetFlag(value, Flags.BIT03, false);
			Assert.Equal(16, value);
			Assert.False(Flags.IsSet(value, Flags.BIT03));
		}

		[Fact]
		public void ValidationPassesAndFails()
		{
			var folder = ProgramTests.newFolder();
			var file = System.IO.Path.Combine(folder, "f.txt");
			File.WriteAllText(file, "");
			// PasswordValidation compares case-sensitively. MailAddressValidation must match the
			// whole string, so an address inside a sentence fails.
			Assert.True(Validation.PasswordValidation("pw", "pw"));
			Assert.False(Validation.PasswordValidation("pw", "pW"));
			Assert.True(Validation.MailAddressValidation("someone@example.com"));
			Assert.False(Validation.MailAddressValidation("someone.example.com"));
			Assert.False(Validation.MailAddressValidation("write to someone@example.com today"));
			Assert.True(Validation.MailAddressValidation("first.last@mail-1.example.com"));
			// The Plus variants reject negative numbers, and DateTimeValidation rejects month 13.
			Assert.True(Validation.IntegerValidation("-12"));
			Assert.False(Validation.IntegerValidation("1.5"));
			Assert.True(Validation.IntegerPlusValidation("12"));
			Assert.False(Validation.IntegerPlusValidation("-12"));
			Assert.True(Validation.FloatValidation("1.5"));
			Assert.False(Validation.FloatValidation("x"));
			Assert.True(Validation.FloatPlusValidation("1.5"));
			Assert.False(Validation.FloatPlusValidation("-1.5"));
			Assert.True(Validation.BooleanValidation("true"));
			Assert.False(Validation.BooleanValidation("yes"));
			Assert.True(Validation.DateTimeValidation("2015-01-01"));
			Assert.False(Validation.DateTimeValidation("2015-13-01"));
			Assert.True(Validation.RangeValidation(5, 10, 5));
			Assert.False(Validation.RangeValidation(11, 10, 5));
			// DirectoryValidation and FileValidation each reject the other kind of path.
			// Env.RExists relies on the folder check.
			Assert.True(Validation.DirectoryValidation(folder));
			Assert.False(Validation.DirectoryValidation(file));
			Assert.True(Validation.FileValidation(file));
			Assert.False(Validation.FileValidation(folder));
		}

		[Fact]
		public void LatitudeLongitudePrintsEveryFormat()
		{
			// Worked example for -35.5125: 35.5125 × 60 gives 2130.75 minutes. The 0.5125
			// remainder is 30.75 minutes, which is 30 minutes and 0.75 × 60 = 45 seconds.
			// DEGREE_DOT_MINUTE writes the whole minutes after a dot, giving 35.30.
			var south = new LatitudeLongitude(-35.5125, true);
			Assert.Equal("-35.5125", south.ToString());
			Assert.Equal("35.5125S", south.ToString(LatitudeLongitude.FORMAT_TYPE.DECIMAL_DEGREE, LatitudeLongitude.SIGN_TYPE.NSEW));
			Assert.Equal("-2130.75", south.ToString(LatitudeLongitude.FORMAT_TYPE.DECIMAL_MINUTE, LatitudeLongitude.SIGN_TYPE.PLUS_MINUS, 2));
			Assert.Equal("-35.30", south.ToString(LatitudeLongitude.FORMAT_TYPE.DEGREE_DOT_MINUTE));
			Assert.Equal("-35°30.75'", south.ToString(LatitudeLongitude.FORMAT_TYPE.DEGREE_DECIMALMINUTE, LatitudeLongitude.SIGN_TYPE.PLUS_MINUS, 2));
			Assert.Equal("-35°30'45\"", south.ToString(LatitudeLongitude.FORMAT_TYPE.DEGREE_MINUTE_SECOND, LatitudeLongitude.SIGN_TYPE.PLUS_MINUS, 0));
			Assert.Equal("30.75S", south.ToString(LatitudeLongitude.FORMAT_TYPE.DECIMAL_MINUTE_WITHOUT_DEGREE, LatitudeLongitude.SIGN_TYPE.NSEW, 2));
			// The flag true marks a latitude (S for -35) and false a longitude. Zero takes the
			// positive letter, so it prints E.
			Assert.Equal("0E", new LatitudeLongitude(0.0, false).ToString(LatitudeLongitude.FORMAT_TYPE.DECIMAL_DEGREE, LatitudeLongitude.SIGN_TYPE.NSEW));

			// The four-argument constructor takes a sign, degrees and minutes, and 60 or more
			// minutes carry into degrees. 140° 75' becomes 141° 15', or 141.25, and the -1 sign
			// gives W. 35° 60' becomes 36° 0'.
			var west = new LatitudeLongitude(-1, 140, 75.0, false);
			Assert.Equal(141, west.Degree);
			Assert.Equal(15.0, west.DecimalMinuteWithoutDegree);
			Assert.Equal("141.25W", west.ToString(LatitudeLongitude.FORMAT_TYPE.DECIMAL_DEGREE, LatitudeLongitude.SIGN_TYPE.NSEW, 2));
			var whole = new LatitudeLongitude(1, 35, 60.0, true);
			Assert.Equal(36, whole.Degree);
			Assert.Equal(0.0, whole.DecimalMinuteWithoutDegree);
		}

		[Fact]
		public void ArgumentManagerMatchesDefinitionsAndListsUsage()
		{
			// Patterns must match a whole argument, because ArgumentDefinition.Match anchors them
			// with ^(?:...)$. So "/forced" does not match FORCE, and START_DATE_RGX is expected to
			// be "/sd=.*".
			var definitions = new List<ArgumentDefinition>
			{
				new ArgumentDefinition(Arguments.FORCE, "force"),
				new ArgumentDefinition(Arguments.ALL, "all"),
				new ArgumentDefinition(Arguments.START_DATE_RGX, "start date"),
				new ArgumentDefinition(Arguments.END_DATE_RGX, "end date"),
			};
			var manager = new ArgumentManager(definitions);
			var results = manager.CheckArguments(new[] { "/force", "/sd=20150101", "/x", "/forced" });
			// CheckArguments is expected to keep only the matching arguments, in input order, each
			// paired with the definition it matched.
			Assert.Equal(new[] { "/force", "/sd=20150101" }, results.Select(r => r.Argument));
			Assert.Same(definitions[2], results[1].Definition);
			// Usage is expected to give one line per definition in list order, with pattern and
			// description separated by a tab, as ArgumentDefinition.Usage writes them.
			var usage = manager.Usage().Split(new[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(4, usage.Length);
			Assert.Equal("/sd=.*\tstart date", usage[2]);
		}

		[Fact]
		public void CurrentDirectoryReturnsToTheOldFolderOnDispose()
		{
			var old = Directory.GetCurrentDirectory();
			var folder = ProgramTests.newFolder();
			// Disposing CurrentDirectory must restore the folder that was current before.
			// AppendRootMark is needed because newFolder ends with a separator and
			// GetCurrentDirectory does not.
			using (var dir = new CurrentDirectory())
			{
				dir.ChangeCurrentDirectory(folder);
				Assert.Equal(folder, CalroTro.Core.IO.Path.AppendRootMark(Directory.GetCurrentDirectory()));
			}
			Assert.Equal(old, Directory.GetCurrentDirectory());
		}

		[Fact]
		public void MemoryReaderReadsTheBuffer()
		{
			// The buffer is a 4-byte int followed by an 8-byte double in the machine's byte order.
			// After both reads the position must sit at the end, byte 12.
			var buffer = BitConverter.GetBytes(1234567).Concat(BitConverter.GetBytes(2.5)).ToArray();
			using (var reader = new MemoryReader(buffer))
			{
				Assert.Equal(1234567, reader.Reader.ReadInt32());
				Assert.Equal(2.5, reader.Reader.ReadDouble());
				Assert.Equal(reader.Stream.Length, reader.Stream.Position);
			}
		}

		/// <summary>
		/// Serves only to round-trip a non-ASCII string and an int array through JsonSerializer.
		/// </summary>
		[DataContract]
		public class Sample
		{
			[DataMember]
			public string Name { get; set; }
			[DataMember]
			public int[] Values { get; set; }
		}

		[Fact]
		public void JsonSerializerWritesAndReadsAFile()
		{
			var file = System.IO.Path.Combine(ProgramTests.newFolder(), "sample.json");
			JsonSerializer.Write(file, new Sample { Name = "日本", Values = new[] { 1, 2 } }, typeof(Sample));
			Sample back;
			// The file is held open for reading while Read runs. Read must therefore ask only for
			// read access and allow other readers, or it throws.
			using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				back = (Sample)JsonSerializer.Read(file, typeof(Sample));
			}
			Assert.Equal("日本", back.Name);
			Assert.Equal(new[] { 1, 2 }, back.Values);
		}
	}
}
