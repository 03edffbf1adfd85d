package com.oojni;

import java.awt.Canvas;

/**
 * The Canvas that the .NET month calendar fills; its natives are implemented in .NET.
 */
public class CalendarContainer extends Canvas {
    public native int getYearFromControl(int peer);
    public native int getMonthFromControl(int peer);
    public native int getDayFromControl(int peer);
    public native void setSystemTime(int peer, int year, int month, int day, int hour, int minutes, int seconds);
    public native int create(Object parent);
    public native void dispose(int peer);
}
