/*
 * Drives the libraries' WinForms classes under xUnit, reading private fields and methods by
 * reflection to check internal state. The tests cover the star-field forms' star projections,
 * bitmap and timer, and the double-click full-screen toggle. They also cover MyLabel's gradient
 * painting, SimpleTabControl's display rectangle in and out of design mode, and MyTextBox's
 * filtering of undo messages. Pump gives a shown form time to run before its state is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class FormsTests
{
	/// <summary>
	/// Reads a non-public instance field by name; a wrong name makes GetField return null and the
	/// call throw NullReferenceException.
	/// </summary>
	static object Field(object owner, string name)
	{
		return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	// Lets the form's timer tick for a few frames.
	static void Pump()
	{
		// Runs about 300 ms in total (30 × 10 ms), with DoEvents processing pending window
		// messages between the sleeps.
		for (var i = 0; i < 30; i++)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	[Theory]
	[InlineData(typeof(GDIStarField.Form1))]
	[InlineData(typeof(winappStarField.Form1))]
	public void StarFieldFliesAndFollowsTheClientSize(Type formType)
	{
		using (var form = (Form)Activator.CreateInstance(formType))
		{
			form.Show();
			Pump();
			var stars = (float[,])Field(form, "stars");
			var bitmap = (Bitmap)Field(form, "bgrd");
			int width = form.ClientSize.Width, height = form.ClientSize.Height;
			// Each of the 300 stars needs a depth (column 2) above zero and at most 100. Columns 3
			// and 4 must equal the projection x/z·width + width/2 to three places, so x=0.1, z=0.5
			// and width 400 give 0.2·400+200=280.
			for (var a = 0; a < 300; a++)
			{
				Assert.InRange(stars[a, 2], float.Epsilon, 100);
				Assert.Equal(stars[a, 0] / stars[a, 2] * width + width / 2, stars[a, 3], 3);
				Assert.Equal(stars[a, 1] / stars[a, 2] * height + height / 2, stars[a, 4], 3);
			}
			// The flag in both loop conditions stops the scan at the first pixel that is not
			// black.
			var drawn = false;
			for (var x = 0; x < bitmap.Width && !drawn; x++)
				for (var y = 0; y < bitmap.Height && !drawn; y++)
					drawn = bitmap.GetPixel(x, y).ToArgb() != Color.Black.ToArgb();
			Assert.True(drawn);

			// The field is read again after the resize, so the check is on the bitmap the form now
			// holds, which must match the new client size.
			form.ClientSize = new Size(300, 200);
			Assert.Equal(new Size(300, 200), ((Bitmap)Field(form, "bgrd")).Size);
			((System.Timers.Timer)Field(form, "timer1")).Enabled = false;
		}
	}

	[Fact]
	public void StarFieldDoubleClickTogglesBorderlessMaximized()
	{
		using (var form = new winappStarField.Form1())
		{
			// The handler is private, so reflection invokes it with null event args; the first
			// call must give borderless maximized and the second must restore sizable normal.
			var doubleClick = typeof(winappStarField.Form1).GetMethod("Form1_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
			doubleClick.Invoke(form, new object[] { form, null });
			Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
			Assert.Equal(FormWindowState.Maximized, form.WindowState);
			doubleClick.Invoke(form, new object[] { form, null });
			Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
			Assert.Equal(FormWindowState.Normal, form.WindowState);
		}
	}

	[Fact]
	public void StarFieldClosingStopsTheTimer()
	{
		// No using block here, because Close on a shown form disposes it and the timer must
		// already be stopped by then.
		var form = new winappStarField.Form1();
		form.Show();
		Pump();
		var timer = (System.Timers.Timer)Field(form, "timer1");
		Assert.True(timer.Enabled);
		form.Close();
		Assert.False(timer.Enabled);
	}

	static void AssertNear(Color expected, Color actual)
	{
		// Sums the absolute R, G and B differences and allows up to 15, so (250,3,2) against red
		// passes with 5+3+2=10.
		Assert.InRange(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B), 0, 15);
	}

	[Fact]
	public void MyLabelPaintsItsGradient()
	{
		using (var label = new winappNewUI.MyLabel { Size = new Size(100, 100), GradientStartColor = Color.Red, GradientEndColor = Color.Blue })
		using (var bitmap = new Bitmap(100, 100))
		{
			label.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 100));
			// With the default mode the gradient runs top to bottom, red on row 0 and blue on row
			// 99.
			AssertNear(Color.Red, bitmap.GetPixel(50, 0));
			AssertNear(Color.Blue, bitmap.GetPixel(50, 99));

			label.GradientMode = LinearGradientMode.Horizontal;
			label.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 100));
			AssertNear(Color.Red, bitmap.GetPixel(0, 50));
			AssertNear(Color.Blue, bitmap.GetPixel(99, 50));
		}
	}

	/// <summary>
	/// A minimal site reporting DesignMode true, so assigning it makes the control's DesignMode
	/// true without a designer host.
	/// </summary>
	class DesignSite : ISite
	{
		public IComponent Component { get; set; }
		public IContainer Container { get { return null; } }
		public bool DesignMode { get { return true; } }
		public string Name { get; set; }
		public object GetService(Type serviceType) { return null; }
	}

	[Theory]
	[InlineData(typeof(winappNewUI.SimpleTabControl))]
	[InlineData(typeof(winappTabControl.SimpleTabControl))]
	public void SimpleTabControlFillsItselfOnlyInSimpleMode(Type controlType)
	{
		// A plain TabControl of the same size supplies the expected display rectangle while
		// SimpleMode is off.
		using (var plain = new TabControl { Size = new Size(200, 150) })
		using (var tabs = (TabControl)Activator.CreateInstance(controlType))
		{
			tabs.Size = plain.Size;
			var whole = new Rectangle(0, 0, 200, 150);
			Assert.Equal(plain.DisplayRectangle, tabs.DisplayRectangle);
			// The two types share no declared property, so SimpleMode is set by reflection; the
			// rectangle must then cover the whole 200×150 client area.
			controlType.GetProperty("SimpleMode").SetValue(tabs, true);
			Assert.Equal(whole, tabs.DisplayRectangle);

			// Once a design-time site is attached, SimpleMode alone no longer fills the control
			// and SimpleModeInDesign is needed as well.
			tabs.Site = new DesignSite { Component = tabs };
			Assert.Equal(plain.DisplayRectangle, tabs.DisplayRectangle);
			controlType.GetProperty("SimpleModeInDesign").SetValue(tabs, true);
			Assert.Equal(whole, tabs.DisplayRectangle);
		}
	}

	/// <summary>
	/// Calls the protected WndProc directly and records, through DefWndProc, whether a message
	/// reached default handling.
	/// </summary>
	class WatchedTextBox : winappWin32.MyTextBox
	{
		public bool Reached;

		public void Send(int msg)
		{
			// Handle creates the window if needed, and Reached is cleared before each send so
			// every check sees only that message.
			var m = Message.Create(Handle, msg, IntPtr.Zero, IntPtr.Zero);
			Reached = false;
			WndProc(ref m);
		}

		protected override void DefWndProc(ref Message m)
		{
			Reached = true;
			base.DefWndProc(ref m);
		}
	}

	[Fact]
	public void MyTextBoxStopsUndoOnlyWhenDisabled()
	{
		// WM_UNDO is 0x304; WM_USER stands for an unrelated message that must pass through in
		// either mode.
		const int WM_UNDO = 772, WM_USER = 0x400;
		using (var box = new WatchedTextBox { EnableUndo = false })
		{
			box.Send(WM_UNDO);
			Assert.False(box.Reached);
			box.Send(WM_USER);
			Assert.True(box.Reached);
			box.EnableUndo = true;
			box.Send(WM_UNDO);
			Assert.True(box.Reached);
		}
	}
}
