/*
 * Checks that LogFileWriter.New makes a file named after the base path and today's date, and
 * writes each line as a timestamp, a number, the log level and the text with its newline removed.
 * The file is read with FileShare.ReadWrite while the writer still has it open; the first line is
 * polled for up to 200 reads, 10 ms apart, because it does not land at once. Dispose must write a
 * line that is still queued.
 */
using System;
using System.IO;
using System.Threading;
using Api;
using Xunit;

public class LogFileWriterTests
{
	static string ReadShared(string path)
	{
		using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		return new StreamReader(stream).ReadToEnd();
	}

	[Fact]
	public void WritesLinesToTheDailyFile()
	{
		string dir = Path.Combine(Path.GetTempPath(), "logtest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		try
		{
			LogFileWriter writer = LogFileWriter.New(Path.Combine(dir, "game"), 10);
			string path = Path.Combine(dir, $"game_{DateTime.Now:yyyy-MM-dd}.log");
			Assert.True(File.Exists(path));

			writer.WriteLine(ELogType.Warning, "deck\nsaved");
			string text = "";
			for (int i = 0; i < 200 && !text.Contains("decksaved"); i++)
			{
				Thread.Sleep(10);
				text = ReadShared(path);
			}
			Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d \| \d+ +\| Warning \| decksaved\r?\n$", text);

			// A line still queued when the writer is disposed is written before the file closes.
			writer.WriteLine(ELogType.Warning, "closing");
			writer.Dispose();
			Assert.EndsWith("| closing", ReadShared(path).TrimEnd());
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}
}
