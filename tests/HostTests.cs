/*
 * Feeds the example host four typed commands through a replaced console input, captures what it
 * prints, and checks the menu line and the reply to each command.
 */
using System;
using System.IO;
using Xunit;

public class HostTests : Scene
{
	[Fact]
	public void S1_example_host_starts_at_the_main_menu_and_takes_typed_commands ()
	{
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		var output = new StringWriter ();
		Console.SetIn (new StringReader ("tap sound\ntap play\nnonsense\ntap more\n"));
		Console.SetOut (output);
		// Restored in finally even if Main throws, so later tests use the real console.
		try {
			Host.Main ();
		} finally {
			Console.SetIn (stdin);
			Console.SetOut (stdout);
		}
		string[] lines = output.ToString ().Split (new[] { Environment.NewLine }, StringSplitOptions.None);
		Assert.StartsWith ("Main menu.", lines [0]);
		Assert.Equal ("sound setting ON = 1 (off)", lines [3]);
		Assert.Equal ("load level: SelectLevel", lines [4]);
		Assert.StartsWith ("unknown command", lines [6]);
		Assert.StartsWith ("open page: https://", lines [7]);
	}
}
