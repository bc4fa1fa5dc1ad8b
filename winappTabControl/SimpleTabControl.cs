/*
 * A tab control whose display area can be stretched to cover the whole control, with a separate
 * switch for whether that also happens in the designer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace winappTabControl
{
    public class SimpleTabControl : TabControl
    {
        private bool simpleMode = false;

        [DefaultValue(false)]
        public bool SimpleMode
        {
            get { return this.simpleMode; }
            set
            {
                this.simpleMode = value;
                // Recreating the handle makes the new mode take effect at once.
                this.RecreateHandle();
            }
        }

        private bool simpleModeInDesign = false;

        [DefaultValue(false)]
        public bool SimpleModeInDesign
        {
            get { return this.simpleModeInDesign; }
            set { this.simpleModeInDesign = value; this.RecreateHandle(); }
        }

        /// <summary>
        /// ディスプレイ領域を取得します
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                // The full-size rectangle applies only when SimpleMode is on and either not in
                // design mode or SimpleModeInDesign is true; in the designer with
                // SimpleModeInDesign false, the base rectangle is kept.
                if (!(!this.simpleMode || (this.DesignMode && !this.simpleModeInDesign)))
                    return new Rectangle(0, 0, this.Width, this.Height);
                else
                    return base.DisplayRectangle;

            }
        }
    }
}
