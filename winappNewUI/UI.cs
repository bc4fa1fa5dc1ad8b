using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace winappNewUI
{
	/// <summary>
	/// Replacement for the Label control. Supports gradiented backgrounds.
	/// </summary>
	internal class MyLabel : Label
	{
		private Color gradientStartColor = Color.White;
		private Color gradientEndColor = SystemColors.ControlDark;
		private LinearGradientMode gradientMode = LinearGradientMode.Vertical;

		/// <summary>
		/// Overrides OnPaintBackground to draw the custom 
		/// gradient.
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{                   
			LinearGradientBrush brush =             
				new LinearGradientBrush(this.ClientRectangle,GradientStartColor, GradientEndColor, gradientMode);                                  
			// The base method is not called, so BackColor is never painted and the gradient fully
			// replaces it.
			pevent.Graphics.FillRectangle(brush, this.ClientRectangle);
		}

		/// <summary>
		/// Indicates how the gradient will be drawn.
		/// </summary>
		[DefaultValue(LinearGradientMode.Vertical)]
		public LinearGradientMode GradientMode 
		{
			get{return gradientMode;}
			set
			{
				// Set the new mode and invalidate the control so it will redraw itself.
				gradientMode = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Controls starting color for the gradient.
		/// </summary>
		public Color GradientStartColor 
		{
			get{return gradientStartColor;}
			set
			{
				// Set the new color and invalidate the control so it will redraw itself.
				gradientStartColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Controls ending color of the gradient.
		/// </summary>
		public Color GradientEndColor
		{
			get{return gradientEndColor;}
			set
			{
				// Set the new color and invalidate the control so it will redraw itself.
				gradientEndColor = value;
				this.Invalidate();
			}
		}
	}

	/// <summary>
	/// Allows you to hide TabPage tab buttons.
	/// </summary>	
	public class SimpleTabControl : TabControl 
	{
		/// <summary>
		/// Indicates that the simple mode (tab buttons hidden) is used.
		/// </summary>		
		private bool simpleMode = false;

		/// <summary>
		/// Indicates that the simple mode is also used at design time.
		/// </summary>
		private bool simpleModeInDesign = false;

		/// <summary>
		/// Indicates that the simple mode (tab buttons hidden) is used.
		/// </summary>				
		[DefaultValue(false)]
		public bool SimpleMode 
		{
			get 
			{
				return simpleMode;
			}
			set 
			{
				simpleMode = value;
				// Recreating the handle makes the control lay its pages out again using the
				// changed DisplayRectangle.
				this.RecreateHandle();
			}
		}

		/// <summary>
		/// Indicates that the simple mode is also used at design time.
		/// </summary>	
		[DefaultValue(false)]
		public bool SimpleModeInDesign 
		{
			get 
			{
				return simpleModeInDesign;
			}
			set 
			{
				simpleModeInDesign = value;
				this.RecreateHandle();
			}
		}

		/// <summary>
		/// In simple mode the pages fill the whole control.
		/// </summary>
		public override Rectangle DisplayRectangle 
		{
			get 
			{
				// Pages fill the control only when SimpleMode is true and either the control is
				// not in the designer or SimpleModeInDesign is also true. For example, SimpleMode
				// true in the designer with SimpleModeInDesign false keeps the normal tab layout.
				if(!(simpleMode==false || (DesignMode && simpleModeInDesign==false)))
				{
					// The rectangle starts at the origin and spans the full size, so pages cover
					// the tab-button strip and hide it.
					return new Rectangle(0, 0, Width, Height);
				}
                return base.DisplayRectangle;
			}
		}
	}
}
