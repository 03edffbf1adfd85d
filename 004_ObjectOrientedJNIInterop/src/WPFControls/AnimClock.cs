using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace WPFControls
{
	/// <summary>
	/// An analog clock: shows the time given by ChangeDateTime and moves on by itself every second.
	/// </summary>
	public class AnimClock : FrameworkElement
	{
		private DateTime time = DateTime.Now;
		private DispatcherTimer timer = new DispatcherTimer();

		public AnimClock()
		{
			timer.Interval = TimeSpan.FromSeconds(1);
			timer.Tick += delegate { time = time.AddSeconds(1); InvalidateVisual(); };
			timer.Start();
		}

		public void ChangeDateTime(int year, int month, int day, int hour, int minute, int second)
		{
			time = new DateTime(year, month, day, hour, minute, second);
			InvalidateVisual();
		}

		protected override void OnRender(DrawingContext dc)
		{
			double radius = Math.Min(ActualWidth, ActualHeight) / 2;
			Point center = new Point(ActualWidth / 2, ActualHeight / 2);
			dc.DrawEllipse(Brushes.White, new Pen(Brushes.Black, 2), center, radius - 1, radius - 1);
			DrawHand(dc, center, (time.Hour % 12 + time.Minute / 60.0) / 12, radius * 0.5, 4);
			DrawHand(dc, center, (time.Minute + time.Second / 60.0) / 60, radius * 0.8, 2);
			DrawHand(dc, center, time.Second / 60.0, radius * 0.9, 1);
		}

		/// <summary>
		/// Draws a hand turned by the part of a full turn.
		/// </summary>
		private static void DrawHand(DrawingContext dc, Point center, double turn, double length, double width)
		{
			double angle = turn * 2 * Math.PI;
			dc.DrawLine(new Pen(Brushes.Black, width), center, new Point(center.X + length * Math.Sin(angle), center.Y - length * Math.Cos(angle)));
		}
	}
}
