/*
 * Animates a 3D star field: a timer ticks every 30 ms on the form's thread, blacks out an
 * off-screen bitmap, moves each star toward the viewer, projects it to screen coordinates and
 * paints it, then copies the bitmap onto the form. Star state lives in one shared array, and the
 * bitmap and its size are replaced on resize. Load must run first so stars and bitmap exist before
 * the timer starts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace winappStarField
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Timers.Timer timer1;
		private System.Drawing.Bitmap bgrd;
		private System.ComponentModel.Container components = null;

		// 300 stars. x,y,z,screen_x,screen_y
		private float[,] stars = new float[300,5];
		private int width = 400;
		private int height = 400;

		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.timer1 = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 30;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 430);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDoubleClick);
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// Entry point of application.
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Load the form.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			width = this.ClientSize.Width;
			height = this.ClientSize.Height;

			// Initialize the stars.
			InitStars();

			// Make the background bitmap.
			bgrd = new System.Drawing.Bitmap(width, height);

			// Start the timer.
			timer1.Enabled = true;
		}

		// Draw a star.
		private void DrawStar(System.Int32 x, System.Int32 y, System.Int32 z, System.Int32 color)
		{
			// Create the color.
			System.Drawing.Color pen_color = System.Drawing.Color.FromArgb(color,color,color);
			System.Int32 i, j;
			// Integer division sets the square's side: z 1..32 gives 3, 33..65 gives 2, 66..98
			// gives 1, and 99 or 100 gives 0, so nothing is drawn.
			System.Int32 size = 3 - z / 33;

			for(i=0;i<size;i++)
				for(j=0;j<size;j++)
					if((x + i >= 0) && (x + i < bgrd.Width) &&
						(y + j >= 0) && (y + j < bgrd.Height)) 
						bgrd.SetPixel(x + i, y + j, pen_color);
		}

		// The timer expired. Draw the stars.
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Clear the background.
			Graphics gr = Graphics.FromImage(bgrd);
			// Because the whole bitmap is cleared each tick, every frame is rebuilt from the star
			// array.
			gr.Clear(Color.Black);
			gr.Dispose();

			// Erase the stars.
			DeleteStars();

			// Move the star field.
			MoveStars();

			// Redraw the star field.
			PlotStars();

			// Buffer: Put the star field onto the form.
			Graphics gr1 = this.CreateGraphics();
			gr1.DrawImage(bgrd, 0, 0);
			gr1.Dispose();
		}

		// Erase the stars.
		private void DeleteStars()
		{
			for(int i=0;i<300;i++)
				DrawStar((System.Int32)stars[i,3],
					(System.Int32)stars[i,4],
					(System.Int32)stars[i,2], 0);
		}

		// Initialize the stars.
		private void InitStars()
		{
			System.Int32 i;

			System.Random rnd = new Random();
			for(i=0;i<300;i++)
			{
				// Next() is non-negative, so x and y fall in -35..34 and z in 1..100.
				stars[i,0] = rnd.Next() % 70 - 35;
				stars[i,1] = rnd.Next() % 70 - 35;
				stars[i,2] = rnd.Next() % 100 + 1;
			}
		}

		// Move the stars.
		private void MoveStars()
		{
			// Random number generator.
			System.Random rnd = new Random();

			for (System.Int32 i=0;i<300;i++) 
			{
				stars[i,2] -= 3.0F;
				// A star z of 2 drops to -1, then respawns at 99 with new x and y, so z stays
				// above 0 and the projection never divides by zero.
				if(stars[i,2] <= 0) {
					stars[i,0] = rnd.Next() % 70 - 35;
					stars[i,1] = rnd.Next() % 70 - 35;
					stars[i,2] += 100;
				}
				// Compute screen coordinates.
				stars[i,3] = stars[i,0] / stars[i,2] * width
					+ (width >> 1);
				// x=10, z=50 and width 400 give 10/50*400+200=280; off-bitmap results are skipped
				// by DrawStar's bounds check.
				stars[i,4] = stars[i,1] / stars[i,2] * height
					+ (height >> 1);
			}
		}

		// Draw the stars.
		private void PlotStars()
		{
			// Brightness is 255-2z, so z=100 gives 55 and z=10 gives 235, making nearer stars
			// brighter as well as larger.
			for(int i=0;i<300;i++)
			{
				// Get color component.
				int t = 255 - (int)(stars[i,2] * 2);

				// Plot star.
				DrawStar((int)stars[i,3], (int)stars[i,4],
					(int)stars[i,2], t);
			}
		}

		private void Form1_Resize(object sender, System.EventArgs e)
		{
			// Minimizing yields a zero client size, and a zero-sized Bitmap would throw, so the
			// old bitmap is kept.
			if (this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
				return;
			width = this.ClientSize.Width;
			height = this.ClientSize.Height;
			bgrd = new System.Drawing.Bitmap(width, height);
		}

		/// <summary>
		/// Stopping the timer keeps ticks from drawing on a closing form.
		/// </summary>
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stop the timer.
			timer1.Enabled = false;
		}

		// Zoom in-out.
		private void Form1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
			{
				FormBorderStyle = FormBorderStyle.Sizable;
				WindowState = FormWindowState.Normal;
			}
			else
			{
				FormBorderStyle = FormBorderStyle.None;
				WindowState = FormWindowState.Maximized;
			}
		}
	}
}
