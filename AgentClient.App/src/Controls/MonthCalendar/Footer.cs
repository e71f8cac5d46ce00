/*
 * Draws a single text line at the bottom of the month calendar, and can append ": " and today's
 * short date. The owning calendar must set Rect before it calls MouseMove, MouseClick, IsVisible
 * or Dispose, because those use the region built in the Rect setter. Moving the mouse over that
 * region marks the footer as the calendar's active region. A click of any mode other than single
 * raises DoubleClick. Setting Text to a new value makes the calendar repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls.MonthCalendar
{
	/// <summary>
	/// An additional text line which can be displayed at the bottom with date
	/// </summary>
	public class Footer : IDisposable
	{
		private bool disposed;

		//
		// General fields
		//
		private readonly MonthCalendar monthCalendar;

		//
		// Footer specific fields
		//
		private readonly Color backColor1;
		private readonly Color backColor2;
		private readonly McGradientMode gradientMode;
		private readonly Color textColor;
		private readonly Font font;
		//
		// Properties
		//
		private string text;
		private readonly bool showToday;
		
		//
		// Internally used fields
		//
		private Rectangle rect;
		private Region region;
		private readonly McTextAlign align;


		/// <summary>
		/// Every look setting is readonly and fixed here, so Text and the area are the only values
		/// that change after construction.
		/// </summary>
		public Footer(MonthCalendar calendar)
		{
			monthCalendar = calendar;

			//
			// Define default values
			//
			backColor1 = Color.White;
			backColor2 = Color.White;
			gradientMode = McGradientMode.None;
			textColor = Color.Black;
			font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			text = "";
			showToday = true;
			align = McTextAlign.Left;
		}


		
		internal void MouseMove(Point mouseLocation)
		{
			// The region is null until Rect has been set, so calling this earlier throws a
			// NullReferenceException.
			if (region.IsVisible(mouseLocation))
				monthCalendar.ActiveRegion = McCalendarRegion.Footer;
		}


		/// <summary>
		/// Checks if a double-click occured inside the footer.
		/// </summary>
		internal void MouseClick(Point mouseLocation,
			                     McClickMode mode)
		{
			if (!region.IsVisible(mouseLocation))
				return;

			// Single clicks are ignored, so any other click mode inside the region raises
			// DoubleClick.
			if (mode == McClickMode.Single)
				return;

			DoubleClick?.Invoke(this, EventArgs.Empty);
		}


		internal bool IsVisible(Rectangle clip)
		{
			// This is true when any part of the clip rectangle overlaps the footer, so the
			// calendar can tell whether the footer needs drawing.
			return region.IsVisible(clip);
		}


		//
		// The footer must be drawn at the bottom of the MonthCalendar.
		//
		internal void Draw(Graphics Target)
		{
			StringFormat format = new StringFormat();
			Brush brush = new SolidBrush(textColor);
			Brush backColorBrush = new SolidBrush(backColor1);
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;

			//
			// Fill everything with the background color
			//
			if (gradientMode == McGradientMode.None)
				Target.FillRectangle(backColorBrush, rect);
			else
				MonthCalendar.DrawGradient(Target, rect, backColor1, backColor2, gradientMode);
            
			format.LineAlignment = StringAlignment.Center;
			// The alignment is fixed at Left in the constructor, so this switch currently picks
			// Near.
			switch (align)
			{
				case McTextAlign.Left:
					format.Alignment = StringAlignment.Near;
					break;
				case McTextAlign.Center:
					format.Alignment = StringAlignment.Center;
					break;
				case McTextAlign.Right:
					format.Alignment = StringAlignment.Far;
					break;
			}


			// The text box is 4 pixels narrower than the footer, which leaves a right margin: a
			// width of 200 gives 196.
			Rectangle footerTextRect = new Rectangle(rect.Left, rect.Top, rect.Width - 4, rect.Height);

			if (showToday)
			{
				// With Text "Today" this draws "Today: " followed by the current date in the
				// current culture's short format. With the default empty text it draws just ": "
				// and the date.
				Target.DrawString(text + ": " + DateTime.Now.ToShortDateString(), Font, brush, footerTextRect, format);
			}
			else
			{
				Target.DrawString(text, Font, brush, footerTextRect, format);
			}

			brush.Dispose();
			backColorBrush.Dispose();
		}

		protected virtual void Dispose(bool disposing)
		{
			// The flag turns any second call into a no-op.
			if (disposed) return;
			if (disposing)
			{
				font.Dispose();
				region.Dispose();
			}

			disposed = true;
		}

		public void Dispose()
		{
			Dispose(true);
		}

		//
		// Define the footer's area.
		//
		internal Rectangle Rect
		{
			set
			{
				rect = value;
				// The region is rebuilt on each set and is used for every hit test.
				region = new Region(rect);
			}
		}

		[Description("Text to be displayed in the footer.")]
		[DefaultValue("")]
		[UsedImplicitly]
		public string Text
		{
			get => text;
			set
			{
				// An unchanged value returns early, so no repaint is triggered.
				if (value == text)
					return;
				text = value;
				monthCalendar.Invalidate();
			}
		}

		[
		Description("Font used for footer."),
		DefaultValue(typeof (Font), "Microsoft Sans Serif; 8,25pt"),
		]
		internal Font Font => font;

		internal event EventHandler DoubleClick;
	}
}
