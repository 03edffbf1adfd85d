namespace ObjectOrientedJNI {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides a class for embedding a JFrame into a WindowsForm.
    /// </summary>
    [Designer("System.Windows.Forms.Design.DocumentDesigner, System.Windows.Forms.Design.DLL",typeof(IDesigner))]
    public class EmbeddedFrame : System.Windows.Forms.UserControl {
        private IntPtr hwnd; // private pointer to native window to be embedded into WindowsForms
        private JavaNativeWindow javawindow; // private instance of the JavaNativeWindow class for overriding default windows functions
        [BrowsableAttribute(false)]
        protected System.ComponentModel.Container components;
        
        /// <summary>
        /// (New 3.0) Constructs an EmbeddedFrame with a specified IntPtr as an argument
        /// </summary>
        /// <param name="hwnd">The native window handle to be embedded</param>
        public EmbeddedFrame(IntPtr hwnd) {
            components=null;
            this.hwnd = hwnd;
            javawindow = new JavaNativeWindow(hwnd, this);
            Enabled = true;
            InitializeComponent();

        }

        /// <summary>
        /// (New 3.0) Constructs an EmbeddedFrame with a specified JObject as an argument
        /// </summary>
        /// <param name="obj">The JFrame derived JObject to be embedded</param>
        public EmbeddedFrame(JObject obj) {
            components = null;
            // The native window handle is taken from the Java component passed in.
            this.hwnd = new IntPtr(JNIEnvHelper.getNativeFromComponent(obj));
            javawindow = new JavaNativeWindow(hwnd, this);
            InitializeComponent();
        }

        /// <summary>
        /// <para> Constructs an EmbeddedFrame without instantiating the
        /// native java window or the JavaNativeWindow.</para>
        /// </summary>
        public EmbeddedFrame ()
        {
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) {
            if( disposing ) {
                if (components != null){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Parents the control's own window to the embedded native window; hwnd is IntPtr.Zero when
        /// the parameterless constructor is used.
        /// </summary>
        [BrowsableAttribute(false)]
        protected override System.Windows.Forms.CreateParams CreateParams {
            get{
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                cp.Parent = this.hwnd;
                return cp;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// <para>JavaNativeWindow is a private class nested within EmbeddedFrame to allow the embedded JFrame to 
        /// behave with the same parent WindowsForm, regardless of the owner of the EmbeddedFrame.</para>
        /// </summary>
        private class JavaNativeWindow : System.Windows.Forms.NativeWindow
        {
            private EmbeddedFrame child;

            /// <summary>
            /// Constructs the window using AssignHandle from the parent class (NativeWindow).
            /// </summary>
            /// <param name="hwnd">Pointer handle to the existing JFrame</param>
            /// <param name="child">EmbeddedFrame object containing the EmbeddedFrame instance</param>
            public JavaNativeWindow(IntPtr hwnd, EmbeddedFrame child)
            {
                // Subclasses the existing native window so its messages go through this
                // NativeWindow.
                base.AssignHandle(hwnd);
                this.child = child;
            }
        }
    }
}
