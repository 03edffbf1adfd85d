import com.oojni.CalendarContainer;
import java.awt.Component;
import java.awt.Frame;
import java.awt.Window;
import java.io.File;
import java.net.URL;
import java.net.URLClassLoader;
import java.nio.ByteBuffer;
import javax.swing.SwingUtilities;

/** The Java side of the tests: drives the programs' Java classes and hands results to .NET through take. */
public class Probe {
    static native void take(Object o);

    static void check(boolean ok, String what) {
        if (!ok) {
            throw new AssertionError(what);
        }
    }

    static void helloNatives(String prefix) {
        JNIHelloWord hello = new JNIHelloWord();
        hello.PrintMessage();
        check(hello.PrintMessage(7) == 7, "PrintMessage(int)");
        check("text".equals(hello.PrintMessage("text", 1)), "PrintMessage(Object, int)");
        check("more".equals(hello.PrintMessage("more", 2L)), "PrintMessage(Object, long)");
        check((prefix + "-PrintMessageStatic").equals(JNIHelloWord.PrintMessageStatic()), "PrintMessageStatic()");
        JNIHelloWord.PrintMessageStatic(3);
        check(JNIHelloWord.PrintMessageStatic("probe") == 110, "PrintMessageStatic(String)");
    }

    static void printMessage() {
        new JNIHelloWord().PrintMessage();
    }

    static void matrix() {
        take(new double[][] {{1.5, 2.5, 3.5}, {4.5, 5.5, 6.5}});
    }

    static void builders() {
        take(new StringBuilder[] {new StringBuilder("built")});
    }

    static void bump(ByteBuffer buffer) {
        for (int i = 0; i < buffer.capacity(); i++) {
            buffer.put(i, (byte) (buffer.get(i) + 1));
        }
    }

    static void urlLoader(String folder) throws Exception {
        take(new URLClassLoader(new URL[] {new File(folder).toURI().toURL()}));
    }

    static void frameWindow() {
        FrameWindow window = new FrameWindow();
        window.setVisible(true);
        take(window);
    }

    static void create(FrameWindow window) {
        take(window.create());
    }

    static void dispose(FrameWindow window, String handle) {
        window.dispose(Integer.parseInt(handle));
    }

    static void calendar() {
        Frame frame = new Frame("Probe");
        CalendarContainer calendar = new CalendarContainer();
        calendar.setSize(230, 180);
        frame.add(calendar);
        frame.pack();
        frame.setVisible(true);
        take(calendar);
    }

    static void calendarCreate(CalendarContainer calendar) {
        take(calendar.create(calendar));
    }

    static void calendarDate(CalendarContainer calendar, String handle) {
        int peer = Integer.parseInt(handle);
        take(calendar.getYearFromControl(peer) * 10000 + calendar.getMonthFromControl(peer) * 100 + calendar.getDayFromControl(peer));
    }

    static void calendarSet(CalendarContainer calendar, String handle, String dateTime) {
        String[] f = dateTime.split(" ");
        calendar.setSystemTime(Integer.parseInt(handle), Integer.parseInt(f[0]), Integer.parseInt(f[1]), Integer.parseInt(f[2]),
                Integer.parseInt(f[3]), Integer.parseInt(f[4]), Integer.parseInt(f[5]));
    }

    static void calendarDispose(CalendarContainer calendar, String handle) {
        calendar.dispose(Integer.parseInt(handle));
    }

    static void close(Component component) {
        (component instanceof Window ? (Window) component : SwingUtilities.getWindowAncestor(component)).dispose();
    }
}
