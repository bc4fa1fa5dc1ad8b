/*
 * Checks the non-UI parts. Test.Main must write exactly one "Coucou" line and leave the console
 * colours as it found them. Diagnostics must return its fixed name and process names and be
 * COM-visible. Options must survive an XML round trip.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// The WinForms tests share one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartsTests
{
	[Fact]
	public void TestMainWritesCoucouAndPutsTheColoursBack()
	{
		var output = Console.Out;
		var writer = new StringWriter();
		// The colours are saved before the call so the test can check that Main put them back.
		var foreground = Console.ForegroundColor;
		var background = Console.BackgroundColor;
		// Output goes to a StringWriter, and the finally restores the real console even if Main
		// throws, before any assertion runs.
		Console.SetOut(writer);
		try
		{
			Test.Main();
		}
		finally
		{
			Console.SetOut(output);
		}
		Assert.Equal("Coucou" + Environment.NewLine, writer.ToString());
		Assert.Equal(foreground, Console.ForegroundColor);
		Assert.Equal(background, Console.BackgroundColor);
	}

	[Fact]
	public void DiagnosticsAnswersAComClient()
	{
		var diagnostics = new libCOMServer.Diagnostics();
		Assert.Equal(new[] { "Salut" }, (string[])diagnostics.GetProcessNames());
		Assert.Equal("Coucou", diagnostics.GetName());
		var attribute = (ComVisibleAttribute)Attribute.GetCustomAttribute(typeof(libCOMServer.Diagnostics), typeof(ComVisibleAttribute));
		Assert.True(attribute.Value);
	}

	[Fact]
	public void OptionsComeBackFromTheirXml()
	{
		var options = new winappNewUI.Options { Login = "jean", Password = "s3cret", AccountType = winappNewUI.AccountType.Administrator };
		var back = winappNewUI.Options.Deserialize(winappNewUI.Options.Serialize(options));
		Assert.Equal("jean", back.Login);
		Assert.Equal("s3cret", back.Password);
		Assert.Equal(winappNewUI.AccountType.Administrator, back.AccountType);
	}
}
