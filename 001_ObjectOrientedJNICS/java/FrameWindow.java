import java.awt.Frame;
import java.awt.event.WindowAdapter;
import java.awt.event.WindowEvent;

/**
 * A window that shows the .NET panel MyEmeddedFrame in its own dialog: create() builds the panel
 * once the window's native window exists, and dispose(handle) disposes it when the window closes.
 */
public class FrameWindow extends Frame {
    native int create();
    native void dispose(int handle);

    private int handle;

    public FrameWindow() {
        super("FrameWindow");
        setSize(400, 300);
        addWindowListener(new WindowAdapter() {
            public void windowClosing(WindowEvent e) {
                dispose(handle);
                dispose();
            }
        });
    }

    public static void main(String[] args) {
        FrameWindow window = new FrameWindow();
        window.setVisible(true);
        window.handle = window.create();
    }
}
