package com.oojni;

import java.awt.BorderLayout;
import java.awt.Button;
import java.awt.Frame;
import java.awt.Label;
import java.awt.Panel;
import java.awt.TextField;
import java.awt.event.WindowAdapter;
import java.awt.event.WindowEvent;

/**
 * Shows the .NET calendar and the WPF clock, each in its canvas: shows the date picked in the
 * calendar, sets the calendar's today date and the clock's time from a typed date and time, and
 * disposes both on closing.
 */
public class InteropWindow extends Frame {
    private final CalendarContainer calendar = new CalendarContainer();
    private final WPFContainer clock = new WPFContainer();
    private final TextField dateTime = new TextField("2024-02-29 12:30:00", 20);
    private final Label status = new Label();
    private int calendarPeer;
    private int clockPeer;

    public InteropWindow() {
        super("ObjectOrientedJNIInterop");
        calendar.setSize(230, 180);
        clock.setSize(180, 180);
        Panel controls = new Panel();
        controls.add(calendar);
        controls.add(clock);
        Button showDate = new Button("Show date");
        showDate.addActionListener(e -> showDate());
        Button setDate = new Button("Set date and time");
        setDate.addActionListener(e -> setDateTime());
        Panel input = new Panel();
        input.add(showDate);
        input.add(dateTime);
        input.add(setDate);
        Panel south = new Panel(new BorderLayout());
        south.add(input, BorderLayout.NORTH);
        south.add(status, BorderLayout.SOUTH);
        add(controls, BorderLayout.CENTER);
        add(south, BorderLayout.SOUTH);
        setSize(480, 300);
        addWindowListener(new WindowAdapter() {
            public void windowClosing(WindowEvent e) {
                calendar.dispose(calendarPeer);
                if (clockPeer != 0) {
                    clock.dispose(clockPeer);
                }
                dispose();
            }
        });
    }

    /** Builds the .NET controls once the canvases have their native windows. */
    private void createControls() {
        calendarPeer = calendar.create(calendar);
        try {
            clockPeer = clock.create(clock);
        } catch (RuntimeException e) {
            status.setText("Clock: " + e.getMessage());
        }
    }

    private void showDate() {
        status.setText("Picked: " + calendar.getYearFromControl(calendarPeer) + "-"
                + calendar.getMonthFromControl(calendarPeer) + "-" + calendar.getDayFromControl(calendarPeer));
    }

    private void setDateTime() {
        try {
            String[] f = dateTime.getText().trim().split("\\D+");
            calendar.setSystemTime(calendarPeer, Integer.parseInt(f[0]), Integer.parseInt(f[1]), Integer.parseInt(f[2]),
                    Integer.parseInt(f[3]), Integer.parseInt(f[4]), Integer.parseInt(f[5]));
            if (clockPeer != 0) {
                clock.updateClock(clockPeer);
            }
            status.setText("Set: " + dateTime.getText());
        } catch (RuntimeException e) {
            status.setText("Not set: " + e.getMessage());
        }
    }

    public static void main(String[] args) {
        InteropWindow window = new InteropWindow();
        window.setVisible(true);
        window.createControls();
    }
}
