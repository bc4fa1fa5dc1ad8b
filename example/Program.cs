/*
 * Builds a demo window that exercises the four libraries. It first prints the Diagnostics name and
 * its process names, then round-trips an Options object through XML and prints both the XML and
 * the restored values. It then shows a form with a gradient header, two tab controls side by side,
 * and a check box and a button that drive both tab controls together. The form also has a text box
 * with undo turned off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// Plays the part of the programs that use the four libraries.
class Program
{
	/// <summary>
	/// WinForms needs a single-threaded apartment on the UI thread.
	/// </summary>
	[STAThread]
	static void Main()
	{
		// libCOMServer's COM client; there is no COM on Mono, so Diagnostics is created directly.
		var diagnostics = new libCOMServer.Diagnostics();
		Console.WriteLine(diagnostics.GetName());
		foreach (var name in (string[])diagnostics.GetProcessNames())
			Console.WriteLine(name);

		// winappNewUI.Options to XML and back.
		var options = new winappNewUI.Options { Login = "jean", Password = "s3cret", AccountType = winappNewUI.AccountType.Administrator };
		var xml = winappNewUI.Options.Serialize(options);
		Console.WriteLine(xml);
		var back = winappNewUI.Options.Deserialize(xml);
		Console.WriteLine("Login={0} Password={1} AccountType={2}", back.Login, back.Password, back.AccountType);

		var form = new Form { Text = "Example", ClientSize = new Size(520, 330) };
		var header = new winappNewUI.MyLabel { Text = "winappNewUI.MyLabel", Dock = DockStyle.Top, Height = 40, GradientEndColor = Color.SteelBlue };
		var newUITabs = new winappNewUI.SimpleTabControl { Bounds = new Rectangle(10, 50, 245, 180) };
		var tabControlTabs = new winappTabControl.SimpleTabControl { Bounds = new Rectangle(265, 50, 245, 180) };
		// Both controls are typed as TabControl, so one loop gives each of them two pages whose
		// label names the control's namespace.
		foreach (var tabs in new TabControl[] { newUITabs, tabControlTabs })
			for (var page = 1; page <= 2; page++)
				tabs.TabPages.Add(new TabPage("Page " + page) { Controls = { new Label { Text = tabs.GetType().Namespace + ", page " + page, AutoSize = true } } });
		var simpleMode = new CheckBox { Text = "SimpleMode", Bounds = new Rectangle(10, 240, 120, 24) };
		// The chained assignment gives both controls the same Checked value, so their SimpleMode
		// stays in step.
		simpleMode.CheckedChanged += (sender, e) => newUITabs.SimpleMode = tabControlTabs.SimpleMode = simpleMode.Checked;
		var nextPage = new Button { Text = "Next page", Bounds = new Rectangle(140, 240, 100, 24) };
		nextPage.Click += (sender, e) =>
		{
			// Modulo 2 wraps over the two pages added above, so index 0 becomes 1 and 1 becomes 0.
			newUITabs.SelectedIndex = (newUITabs.SelectedIndex + 1) % 2;
			tabControlTabs.SelectedIndex = (tabControlTabs.SelectedIndex + 1) % 2;
		};
		var textBox = new winappWin32.MyTextBox { EnableUndo = false, Text = "winappWin32.MyTextBox, EnableUndo off", Bounds = new Rectangle(10, 280, 500, 24) };
		form.Controls.AddRange(new Control[] { header, newUITabs, tabControlTabs, simpleMode, nextPage, textBox });
		// Run blocks until the form is closed.
		Application.Run(form);
	}
}
