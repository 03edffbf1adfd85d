using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObjectOrientedJNI
{
	/// <summary>
	/// User control that is parented to a native Java window.
	/// </summary>
	public class EmbeddedFrame : System.Windows.Forms.UserControl
	{
		#region DataComponents
        /// <summary>
        /// Native window handle
        /// </summary>
        private IntPtr	hwnd;
        /// <summary>
        /// Window associated with Java container handle.
        /// </summary>
        private JavaNativeWindow javawindow;
        /// <summary>
        /// Windows Forms runs on X11 (Mono on Linux).
        /// </summary>
        private static readonly bool x11 = Environment.OSVersion.Platform == PlatformID.Unix;
        #endregion

		#region MethodComponents
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EmbeddedFrame(IntPtr hwnd)
        {
            bool isOk = false;
            try
            {
                this.hwnd = hwnd;
                // The Java window handle is attached before the control itself is created, so
                // CreateParams can already use hwnd as the parent.
                javawindow = new JavaNativeWindow(hwnd, this);
                this.Enabled = true;
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                isOk = true;
            }
            finally
            {
                if(!isOk)
                    base.Dispose(true);
            }
        }
        public EmbeddedFrame(JObject o)
        {
            bool isOk = false;
            try
            {
                // Reads the native window handle from the Java component through JNI and makes it
                // this control's parent.
                this.hwnd = new IntPtr(JNIEnvHelper.GetWindowHandleFromComponent(o));
                this.javawindow = new JavaNativeWindow(this.hwnd, this);
                InitializeComponent();
                addComponents();
                // Sized to the Java component, then its window is created inside the Java window.
                JClass component = JNIEnvHelper.FindClass("java/awt/Component");
                this.Size = new Size(JNIEnvHelper.CallIntMethod(o, JNIEnvHelper.GetMethodID(component, "getWidth", "()I")),
                    JNIEnvHelper.CallIntMethod(o, JNIEnvHelper.GetMethodID(component, "getHeight", "()I")));
                CreateControl();
                isOk = true;
            }
            finally
            {
                if(!isOk)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Builds the actual frame.
        /// </summary>
        public EmbeddedFrame()
		{
            bool isOk = false;
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                isOk = true;
            }
            finally
            {
                if(!isOk)
                    base.Dispose(true);
            }
		}

        /// <summary>
        /// Makes the native Java window the parent of this control's window. When hwnd is zero, as
        /// with the parameterless constructor, no parent is set.
        /// </summary>
        protected override CreateParams CreateParams 
        { 
            get 
            { 
                CreateParams cp = base.CreateParams;
                // The parent is read only when the window handle is created, so a hwnd changed
                // after that point has no effect. On X11 Mono cannot take a window that it did not
                // create as parent: the window is moved into it once created.
                if (!x11)
                    cp.Parent = hwnd;
                return cp; 
            } 
        } 

        /// <summary>
        /// On X11 Mono cannot create the window inside the Java window: it is moved there once
        /// created.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (x11 && hwnd != IntPtr.Zero)
                NativeMethods.jni_helpers_ReparentWindow(Handle, hwnd);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// On X11 a click does not focus a control that has no form, and the Java window keeps the
        /// keyboard: on a click in the frame the clicked control is focused and the frame's window
        /// takes the keyboard.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_PARENTNOTIFY of a WM_LBUTTONDOWN in a child.
            if (x11 && m.Msg == 0x210 && (m.WParam.ToInt32() & 0xffff) == 0x201)
            {
                Control clicked = this;
                for (Control child; (child = clicked.GetChildAtPoint(clicked.PointToClient(MousePosition))) != null; )
                    clicked = child;
                clicked.Focus();
                NativeMethods.jni_helpers_SetInputFocus(Handle);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Allows components to be added.
        /// </summary>
        protected virtual void addComponents()
        {
        }
        private void destroy()
        {
            // The Java window handle is released, so the wrapper stops receiving its messages.
            if (javawindow != null)
                javawindow.Dispose();
            javawindow = null;
        }
        private void finalize()
        {
            javawindow = null;
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        protected override void Dispose( bool disposing )
        {
            // Mono serves a window only on the thread that created it, which disposes it too.
            if( disposing && x11 && InvokeRequired )
            {
                Invoke(new MethodInvoker(Dispose));
                return;
            }
            if( disposing )
            {
                try
                {
                    // The finally block makes sure base disposal still runs if this cleanup step
                    // throws.
                    destroy();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                try
                {
                    finalize();
                }
                finally
                {
                    base.Dispose( false );
                }
            }
        }
        #endregion

		#region InnerTypes
        /// <summary>
        /// This class is used to wrap the java window handle.
        /// We use it to set up the parenting of the frame in
        /// the Main app.
        /// </summary>
        class JavaNativeWindow : NativeWindow, System.IDisposable
        {
            /// <summary>
            /// The associated control.
            /// </summary>
            private EmbeddedFrame child;
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="hwnd">Handle to associate with the frame.</param>
            /// <param name="child">Frame to associate the handle with.</param>
            public JavaNativeWindow(IntPtr hwnd, EmbeddedFrame child)
            {
                // Subclasses the existing Java window; this does not create a new window.
                this.AssignHandle(hwnd);
                this.child = child;
            }
            private void destroy()
            {
                this.ReleaseHandle();
                this.child = null;
            }
            private void finalize()
            {
                this.child = null;
            }
            #region IDisposable Members

            /// <summary>
            /// The finalizer only clears the child field and does not release the assigned handle.
            /// </summary>
            ~JavaNativeWindow()
            {
                Dispose( false );
            }

            protected virtual void Dispose( bool disposing )
            {
                if( disposing )
                {
                    destroy();
                }
                else
                {
                    finalize();
                }
            }

            public void Dispose()
            {
                Dispose( true );
                System.GC.SuppressFinalize( this );
            }
            #endregion
        }
        #endregion
    }
}
