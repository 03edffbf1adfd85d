package com.oojni;

import java.awt.Canvas;

/**
 * The Canvas that the WPF clock fills; its natives are implemented in .NET.
 */
public class WPFContainer extends Canvas {
    public native void updateClock(int peer);
    public native int create(Object parent);
    public native void dispose(int peer);
}
