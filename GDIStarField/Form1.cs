using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

namespace GDIStarField
{
	// System.Timers.Timer Example
	// This form is the start-up form for the application, and acts as the 
	// container for the Timer class example.
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Timers.Timer timer1;
		private Bitmap bgrd;

		//props on x, y, z, prev x, prev y one for each star
		private float[,] stars;
		private int width;
		private int height;

		public Form1()
		{
			components = null;

			//props on x, y, z, prev x, prev y one for each star
			stars = new float[300, 5];
			width = 400;
			height = 400;

			// Required for Windows Form Designer support.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			// This is the Timer object we'll use in the example.
			// It is found under the Components tab in the Toolbox.
			this.timer1 = new System.Timers.Timer();

			// We'll set the Elapsed event for our Timer below, before beginning the Timer.
			// This way, we ensure that the handler is set and we don't receive an exception.

			// This call is only relevant for visual design.
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();


			//
			// timer1
			// 
			// First, we'll set the Timer's Interval property, at 30 milliseconds.
			this.timer1.Interval = 30;

			// Next, note the SynchronizingObject property.  If the System.Timers.Timer is 
			// in a form or control (or other class that features an ISynchronizeInvoke interface),
			// it is recommended that you set the Timer's SynchronizingObject to that form or control.
			// That way the Elapsed event is raised in the same thread, thereby avoiding concurrency issues.
			this.timer1.SynchronizingObject = this;

			// Finally, we'll associate its Elapsed event with the handler we will write in this form.
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);


			//
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 430);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
		}

		// The main entry point for the application.
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		// This form's Load event handler.  We're going to start the Timer here.
		private void Form1_Load(object sender, System.EventArgs e)
		{
			width = this.ClientSize.Width;
			height = this.ClientSize.Height;
			// Initialise starfield
			InitStars(); 
			bgrd = new Bitmap(width, height);   
			
			// Start the Timer.
			timer1.Enabled = true;
		}


		private void DrawStar(int x, int y, int z, int color)
		{
			var starColor = Color.FromArgb(color, color, color);

			//	generate a.. "star."	TINY smear, sure but still, in a pinch.
			var size = 3 - (z/33);

			for (var i=0 ; i<size ; i++) 
				for (var j=0 ; j<size ; j++) 
					if (((x+i)>=0)
						&& ((x+i)<(bgrd.Width)) 
						&& ((y+j)>=0) 
						&& ((y+j)<(bgrd.Height)))  
						bgrd.SetPixel(x + i, y + j, starColor);
		}


		//	this makes the timer's main loop
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			Graphics grp = Graphics.FromImage(bgrd);
			grp.Clear(System.Drawing.Color.Black);
			grp.Dispose();
			// This must run before MoveStars, which overwrites the previous screen position in
			// columns 3 and 4.
			DeleteStars();
			MoveStars();
			PlotStars();
			var g = CreateGraphics();
			g.DrawImage(bgrd, 0, 0);
			g.Dispose();
		}


		//	deletes all the stars"   funny..  they don't have a physical existence"
		//	like.. they're just some bits sample"  they go away when you stop looking at them"
		//	but they sure look real.  anyways..

		private void DeleteStars() 
		{
			for (var a=0 ; a<300; a++) 
				DrawStar((int)stars[a, 3], (int)stars[a, 4], (int)stars[a, 2], 0);
		}

		private void InitStars() 
		{
			var random = new System.Random();

			for (var a=0 ; a<300; a++) 
			{
				// Next() is never negative, so this gives -35..34. The z line below gives 1..100.
				stars[a, 0] = random.Next() % 70 - 35;
				stars[a, 1] = random.Next() % 70 - 35;
				stars[a, 2] = random.Next() % 100 + 1;
			}
		}

		//	each star comes nearer.. one that went past us starts again far away
		private void MoveStars()
		{
			var random = new System.Random();

			for (var a=0 ; a<300; a++) 
			{
				stars[a, 2] -= 3;
				// z starts in 1..100 and loses 3 per tick, so at worst it reaches -2. Adding 100
				// puts it back in 98..100, which keeps the divisions below away from zero.
				if (stars[a, 2] <= 0) 
				{
					stars[a, 0] = random.Next() % 70 - 35;
					stars[a, 1] = random.Next() % 70 - 35;
					stars[a, 2] += 100;
				}
				// Projects the star onto the client area. For x=10, z=50 and width=400 the result
				// is 10/50*400 + 200 = 280. width/2 is integer division, so an odd width of 455
				// centres at 227.
				stars[a, 3] = stars[a, 0] / stars[a, 2] * width + width / 2;
				stars[a, 4] = stars[a, 1] / stars[a, 2] * height + height / 2;
			}
		}

		private void PlotStars()
		{
			for (var a=0 ; a<300; a++) 
			{
				// Nearer stars are brighter. z=100 gives 55 and z=1 gives 253, which stays a valid
				// colour byte for z in (0,100].
				DrawStar((int)stars[a, 3], (int)stars[a, 4], (int)stars[a, 2], (255 - (int)(stars[a, 2]*2)));
			}
		}

		//	called every time you resize the window.. make sure we're getting the exact
		//	width and height of  the client area. and then create a new bitmap so we can
		//	paint properly.
		private void Form1_Resize(object sender, System.EventArgs e)
		{
			width = this.ClientSize.Width;
			height = this.ClientSize.Height;
			// A minimized form reports a zero client size, and a Bitmap of zero width or height
			// cannot be created.
			if (width > 0 && height > 0)
				bgrd = new Bitmap(width, height); 
		}



	}
}
