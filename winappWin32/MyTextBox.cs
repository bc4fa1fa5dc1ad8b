/*
 * Extends the text box so undo can be switched off: WndProc drops the undo window message while
 * EnableUndo is false and passes every other message to the base control.
 */
namespace winappWin32 {
    using System.Windows.Forms;
    
    public class MyTextBox : TextBox {
        private const uint WM_UNDO = 772;
        private bool enableUndo = true;
        private System.ComponentModel.IContainer components = null;

        public MyTextBox() {
            InitializeComponent();
        }
        
        public MyTextBox(System.ComponentModel.IContainer container) {
            // Registers with the container so that disposing the container also disposes this box.
            container.Add(this);
            InitializeComponent();
        }

        public bool EnableUndo {
            get {
                return this.enableUndo;
            }
            set {
                this.enableUndo = value;
            }
        }

        protected override void WndProc(ref Message m) {
            // A blocked undo message never reaches the base handler, so it is simply ignored.
            if ((m.Msg != WM_UNDO) || this.enableUndo)
                base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
