/*
 * Draws a two-field hour:minute time display from bitmap resources, with up and down arrows above
 * and below each field and wheel images beside them. It also turns pointer positions into hover
 * images, arrow clicks, wheel turns and vertical drags. Each part's hit rectangle is stored the
 * first time that part is drawn, so hit testing works only after a first full draw. Every step
 * goes through CheckDayChange: it adds or subtracts one hour or minute and keeps the date fixed by
 * wrapping within the day. It then sets the private Value, which raises ValueChanged. The owner
 * pushes times in with ChangeTime and sends pointer input through CheckMousePosition,
 * CheckMouseWheel and SetMouseDownLocation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Properties;

namespace AgentClient.App.Controls.TimePicker {
  using Resources = AgentClient.App.Properties.Resources;

  internal class TimeTicker {
    /// <summary>
    /// Raised only by the private Value setter when a step really changes the time; ChangeTime does
    /// not raise it.
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// Hit rectangles stay empty, so Contains is false for every point, until the matching draw
    /// method first runs. After that they are never recomputed.
    /// </summary>
    private Rectangle timeFieldHourRectagle;
    private Rectangle timeFieldMinuteRectagle;

    private Rectangle buttonTimeUpHourRectangle;
    private Rectangle buttonTimeUpMinuteRectangle;
    private Rectangle buttonTimeDownHourRectangle;
    private Rectangle buttonTimeDownMinuteRectangle;

    private Rectangle mouseWheelHourRectangle;
    private Rectangle mouseWheelMinuteRectangle;

    /// <summary>
    /// 1 while the pointer is over that field, 0 otherwise. It chooses the highlighted field
    /// bitmap.
    /// </summary>
    private int mouseOverTimeFieldHour;
    private int mouseOverTimeFieldMinute;
    /// <summary>
    /// Parts value of the field the pointer last entered, or 0. It tells ChangeTimeFields which
    /// field to redraw.
    /// </summary>
    private int currentFocusedTimeField;

    /// <summary>
    /// Wheel image counters, kept by CheckMouseWheelNumber in steps of 3 between -9 and 9 and never
    /// 0 after a turn.
    /// </summary>
    private int mouseWheelNumberHour;
    private int mouseWheelNumberMinute;

    /// <summary>
    /// Buttons value of the arrow under the pointer, or 0. A full redraw skips it so its hover or
    /// pressed image is kept.
    /// </summary>
    private int currentFocusedButton;
    /// <summary>
    /// Where the left button went down, or (0,0) when no button is held.
    /// </summary>
    private Point locationMouseDown;

    private DateTime value;

    /// <summary>
    /// Assigns the field directly instead of Value, so no ValueChanged goes back to the owner that
    /// pushed this time.
    /// </summary>
    internal void ChangeTime(Graphics graphics, DateTime dateTime) {
      this.value = dateTime;
      DrawWorkingTicker(graphics);
    }

    //  images
    private readonly Bitmap wheel1 = Resources.wheel_1;
    private readonly Bitmap wheel2 = Resources.wheel_2;
    private readonly Bitmap wheel3 = Resources.wheel_3;
    private readonly Bitmap timeFieldNormal = Resources.lcd;
    private readonly Bitmap timeFieldOver = Resources.lcd_over;
    private readonly Bitmap btnUpNormal = Resources.btn_up;
    private readonly Bitmap btnUpOver = Resources.btn_up_over;
    private readonly Bitmap btnUpClick = Resources.btn_up_click;
    private readonly Bitmap btnDownNormal = Resources.btn_down;
    private readonly Bitmap btnDownOver = Resources.btn_down_over;
    private readonly Bitmap btnDownClick = Resources.btn_down_click;

    //  colors
    private readonly Brush brushBlue = new SolidBrush(Color.Blue);
    private readonly Brush brushGrey = new SolidBrush(Color.FromArgb(255, 80, 80, 80));
    private readonly Color colorWhite = Color.White;

    internal TimeTicker() {
      this.value = DateTime.MinValue;
    }

    /// <summary>
    /// Full redraw, called from the owner's OnPaint and from ChangeTime. Fields are drawn before
    /// numbers because DrawTimeNumbers takes its X from the field rectangles that DrawTimeFields
    /// stores.
    /// </summary>
    internal void DrawWorkingTicker(Graphics graphics) {
      //  задаем нужные кнопки
      for (int button = (int)Buttons.ButtonHourUp; button <= 4; button++) {
        // The focused arrow was last drawn by DrawButtons with its hover or pressed sprite;
        // drawing it normal here would overwrite that.
        if (button == this.currentFocusedButton) continue;
        DrawButtons(graphics, button, new Point(), 0);
      }

      //  задаем часы и минуты
      DrawTimeFields(graphics, 1);
      DrawTimeFields(graphics, 2);

      //  рисуем значения
      DrawTimeNumbers(graphics, 1);
      DrawTimeNumbers(graphics, 2);

      //  рисуем двоеточие
      DrawColon(graphics);
    }

    /// <summary>
    /// Hour field at x 16, minute field 15 pixels past the hour field's right edge. For example, a
    /// 40-pixel-wide bitmap puts the minute field at 16 + 40 + 15 = 71. Any field number other than
    /// 1 or 2 draws nothing.
    /// </summary>
    private void DrawTimeFields(Graphics graphics, int fieldNumber) {
      Bitmap fieldCanvas = this.DefineTimeFieldBitmap(fieldNumber);

      int fieldHeight = this.timeFieldNormal.Height / 2;
      int fieldWidth = this.timeFieldNormal.Width;

      int leftPartX = 16;
      int rightPartX = leftPartX + fieldWidth + 15;

      // Subtracting half the bitmap height centres the field vertically in the visible clip
      // height.
      int fieldY = (Convert.ToInt32(graphics.VisibleClipBounds.Height) / 2) - fieldHeight;
      switch (fieldNumber) {
        case (int)Parts.LeftPart:
          graphics.DrawImage(fieldCanvas, new Point(leftPartX, fieldY));
          if (this.timeFieldHourRectagle.IsEmpty) this.timeFieldHourRectagle = new Rectangle(leftPartX, fieldY, fieldCanvas.Width, fieldCanvas.Height);
          break;
        case (int)Parts.RightPart:
          graphics.DrawImage(fieldCanvas, new Point(rightPartX, fieldY));
          if (this.timeFieldMinuteRectagle.IsEmpty) this.timeFieldMinuteRectagle = new Rectangle(rightPartX, fieldY, fieldCanvas.Width, fieldCanvas.Height);
          break;
      }
    }

    /// <summary>
    /// Creates a bitmap the size of the field image, filled with the grey brush.
    /// </summary>
    private Bitmap generateTimeField() {
      int width = this.timeFieldNormal.Width;
      int height = this.timeFieldNormal.Height;
      Bitmap image = new Bitmap(width, height);
      Graphics graphics = Graphics.FromImage(image);
      graphics.FillRectangle(this.brushGrey, 0, 0, width, height);
      graphics.Flush();
      return image;
    }

    /// <summary>
    /// Uses the highlighted image only when that field's hover flag is 1.
    /// </summary>
    private Bitmap DefineTimeFieldBitmap(int fieldNumber) {
      switch (fieldNumber) {
        case (int)Parts.LeftPart:
          if (this.mouseOverTimeFieldHour == 1) return this.timeFieldOver;
          break;
        case (int)Parts.RightPart:
          if (this.mouseOverTimeFieldMinute == 1) return this.timeFieldOver;
          break;
      }
      return this.timeFieldNormal;
    }

    /// <summary>
    /// Hour wheel at x 1. Minute wheel at 1 + twice the field width + 35, so a 40-pixel field gives
    /// 116.
    /// </summary>
    private void DrawWheels(Graphics graphics, int wheelNumber) {
      switch (wheelNumber) {
        case (int)Parts.LeftPart:
          Bitmap hourImage = DefineMouseWheelBitmap(this.mouseWheelNumberHour);
          int[] wheelSizesHour = CalculateWheelSizes(graphics, hourImage);

          graphics.DrawImage(hourImage, new Point(wheelSizesHour[1], wheelSizesHour[2]));
          if (this.mouseWheelHourRectangle.IsEmpty) this.mouseWheelHourRectangle = new Rectangle(wheelSizesHour[1], wheelSizesHour[2], hourImage.Width, hourImage.Height);
          break;
        case (int)Parts.RightPart:
          Bitmap MinuteImage = DefineMouseWheelBitmap(this.mouseWheelNumberMinute);
          int[] wheelSizesMinute = CalculateWheelSizes(graphics, MinuteImage);

          graphics.DrawImage(MinuteImage, new Point((wheelSizesMinute[1] + wheelSizesMinute[0]) + 35, wheelSizesMinute[2]));
          if (this.mouseWheelMinuteRectangle.IsEmpty) this.mouseWheelMinuteRectangle = new Rectangle((wheelSizesMinute[1] + wheelSizesMinute[0]) + 35, wheelSizesMinute[2], MinuteImage.Width, MinuteImage.Height);
          break;
      }
    }

    /// <summary>
    /// Counters 6 and -6 pick wheel2, 9 and -3 pick wheel3, and every other value, including 3 and
    /// -9, keeps wheel1.
    /// </summary>
    private Bitmap DefineMouseWheelBitmap(int mouseWheelNumber) {
      Bitmap imageWheel = this.wheel1;
      if (mouseWheelNumber == 3 || mouseWheelNumber == -9) imageWheel = this.wheel1;
      switch (mouseWheelNumber) {
        case 6:
        case -6:
          imageWheel = this.wheel2;
          break;
        case 9:
        case -3:
          imageWheel = this.wheel3;
          break;
      }
      return imageWheel;
    }

    /// <summary>
    /// Returns {twice the field width, 1, y}; DrawWheels adds the first two for the minute wheel's
    /// X.
    /// </summary>
    private int[] CalculateWheelSizes(Graphics graphics, Image imageWheel) {
      int imageHeight = imageWheel.Height / 2;
      int wheelLeftX = this.timeFieldNormal.Width * 2;
      int wheelY = (Convert.ToInt32(graphics.VisibleClipBounds.Height) / 2) - imageHeight;

      int[] coords = { wheelLeftX, 1, wheelY };
      return coords;
    }

    /// <summary>
    /// Hour arrows use X 20 and minute arrows X 75. Up arrows use the upper Y and down arrows the
    /// lower Y.
    /// </summary>
    private void DrawButtons(Graphics graphics, int buttonNumber, Point locationMouse, int mouseStateButton) {
      Bitmap sprite = DefineButtonBitmap(buttonNumber, locationMouse, mouseStateButton);

      int[] coords = CalculateButtonSizes(graphics, sprite);

      switch (buttonNumber) {
        case (int)Buttons.ButtonHourUp:
          graphics.DrawImage(sprite, coords[0], coords[2]);
          if (this.buttonTimeUpHourRectangle.IsEmpty) this.buttonTimeUpHourRectangle = new Rectangle(coords[0], coords[2], sprite.Width, sprite.Height);
          break;
        case (int)Buttons.ButtonHourDown:
          graphics.DrawImage(sprite, coords[0], coords[3]);
          if (this.buttonTimeDownHourRectangle.IsEmpty) this.buttonTimeDownHourRectangle = new Rectangle(coords[0], coords[3], sprite.Width, sprite.Height);
          break;
        case (int)Buttons.ButtonMinuteUp:
          graphics.DrawImage(sprite, coords[1], coords[2]);
          if (this.buttonTimeUpMinuteRectangle.IsEmpty) this.buttonTimeUpMinuteRectangle = new Rectangle(coords[1], coords[2], sprite.Width, sprite.Height);
          break;
        case (int)Buttons.ButtonMinuteDown:
          graphics.DrawImage(sprite, coords[1], coords[3]);
          if (this.buttonTimeDownMinuteRectangle.IsEmpty) this.buttonTimeDownMinuteRectangle = new Rectangle(coords[1], coords[3], sprite.Width, sprite.Height);
          break;
      }

    }

    /// <summary>
    /// Arrows sit 4 pixels beyond the field's top or bottom edge. For example, a clip height of 93
    /// gives a centre of 46; with a 30-pixel field and a 10-pixel arrow, up Y = 46 - 15 - 10 - 4 =
    /// 17 and down Y = 46 + 15 + 4 = 65.
    /// </summary>
    private int[] CalculateButtonSizes(Graphics graphics, Image imageButton) {

      int topY = Convert.ToInt32(graphics.VisibleClipBounds.Height) / 2;
      int buttonHeight = imageButton.Height;
      int secondHeight = this.timeFieldNormal.Height / 2;
      int buttonUpY = topY - secondHeight - buttonHeight - 4;
      int buttonDownY = topY + secondHeight + 4;

      int[] coords = { 20, 75, buttonUpY, buttonDownY };
      return coords;
    }

    private Bitmap DefineButtonBitmap(int buttonNumber, Point locationMouse, int mouseStateButton) {
      //  mouse over wheels
      if (this.mouseWheelHourRectangle.Contains(locationMouse) || this.mouseWheelMinuteRectangle.Contains(locationMouse)) {
        // When the pointer is over either wheel, every arrow shows its normal image whatever the
        // button state.
        if (buttonNumber == (int)Buttons.ButtonHourUp || buttonNumber == (int)Buttons.ButtonMinuteUp) return this.btnUpNormal;
        return this.btnDownNormal;
      }
      //  up buttons
      if (buttonNumber == (int)Buttons.ButtonHourUp || buttonNumber == (int)Buttons.ButtonMinuteUp) {
        // Up arrows: pressed, hover or normal image, chosen by the state passed in.
        if (mouseStateButton == (int)ButtonStates.ButtonMouseDown) return this.btnUpClick;
        return mouseStateButton == (int)ButtonStates.ButtonMouseOver ? this.btnUpOver : this.btnUpNormal;
      }
      //  down buttons
      if (buttonNumber != (int)Buttons.ButtonHourDown && buttonNumber != (int)Buttons.ButtonMinuteDown) return this.btnUpNormal;
      // Any button number that is neither up nor down was already given the normal up image.
      if (mouseStateButton == (int)ButtonStates.ButtonMouseDown) return this.btnDownClick;
      return mouseStateButton == (int)ButtonStates.ButtonMouseOver ? this.btnDownOver : this.btnDownNormal;
    }

    /// <summary>
    /// Draws the hour in 24-hour "HH" form or the minutes as "mm", white Arial 20, 16 pixels above
    /// the vertical centre. X is taken from the stored field rectangle.
    /// </summary>
    private void DrawTimeNumbers(Graphics graphics, int fieldNumber) {
      int fieldY = (Convert.ToInt32(graphics.VisibleClipBounds.Height) / 2) - 16;
      Font drawFont = new Font("Arial", 20);
      switch (fieldNumber) {
        case (int)Parts.LeftPart:
          Size timeSizeHourNumber = TextRenderer.MeasureText(this.Value.ToString("HH"), drawFont);
          TextRenderer.DrawText(graphics, this.Value.ToString("HH"), drawFont, new Rectangle(this.timeFieldHourRectagle.X, fieldY, timeSizeHourNumber.Width - 2, timeSizeHourNumber.Height), this.colorWhite);
          break;
        case (int)Parts.RightPart:
          Size timeSizeMinuteNumber = TextRenderer.MeasureText(this.Value.ToString("mm"), drawFont);
          TextRenderer.DrawText(graphics, this.Value.ToString("mm"), drawFont, new Rectangle(this.timeFieldMinuteRectagle.X, fieldY, timeSizeMinuteNumber.Width - 2, timeSizeMinuteNumber.Height), this.colorWhite);
          break;
      }
    }

    /// <summary>
    /// Two 5x5 grey squares, 6 pixels above and 4 pixels below the centre. X sits in the 15-pixel
    /// gap between the fields, which runs from 16 + width to 31 + width.
    /// </summary>
    private void DrawColon(Graphics graphics) {
      int secondY = (Convert.ToInt32(graphics.VisibleClipBounds.Height) / 2);
      int colonX = this.timeFieldNormal.Width + 21;
      graphics.FillRectangle(this.brushGrey, colonX, secondY - 6, 5, 5);
      graphics.FillRectangle(this.brushGrey, colonX, secondY + 4, 5, 5);
    }

    /// <summary>
    /// Hover highlights go first, then the arrows, which may step the time. The drag and wheel
    /// check comes last.
    /// </summary>
    internal void CheckMousePosition(Graphics graphics, Point locationMouse, Point oldLocationMouse, int mouseStateBut) {
      //  check and enable hour and minute fields
      CheckMousePositionTimeFields(graphics, locationMouse);
      //  check buttons
      CheckMousePositionButtons(graphics, locationMouse, oldLocationMouse);
      //  check and set mouse pointer
      CheckMousePointer(graphics, mouseStateBut, locationMouse, oldLocationMouse);
    }

    /// <summary>
    /// Redraws only when the pointer enters or leaves a field, so repeated moves inside a field do
    /// no drawing.
    /// </summary>
    private void CheckMousePositionTimeFields(Graphics graphics, Point locationMouse) {
      if (this.timeFieldHourRectagle.Contains(locationMouse)) {
        if (this.mouseOverTimeFieldHour == 1) return;
        this.currentFocusedTimeField = (int)Parts.LeftPart;
        this.mouseOverTimeFieldHour = 1;
        ChangeTimeFields(graphics);
      } else if (this.timeFieldMinuteRectagle.Contains(locationMouse)) {
        if (this.mouseOverTimeFieldMinute == 1) return;
        this.currentFocusedTimeField = (int)Parts.RightPart;
        this.mouseOverTimeFieldMinute = 1;
        ChangeTimeFields(graphics);
      } else {
        if (this.mouseOverTimeFieldHour == 0 && this.mouseOverTimeFieldMinute == 0) return;
        this.mouseOverTimeFieldHour = 0;
        this.mouseOverTimeFieldMinute = 0;
        ChangeTimeFields(graphics);
        // Cleared after the redraw: ChangeTimeFields needs the old field number to repaint it
        // normal, and with 0 it would draw nothing.
        this.currentFocusedTimeField = 0;
      }
    }

    private void ChangeTimeFields(Graphics graphics) {
      DrawTimeFields(graphics, this.currentFocusedTimeField);
      DrawTimeNumbers(graphics, this.currentFocusedTimeField);
    }

    /// <summary>
    /// An arrow shows pressed only if the press started on that same arrow, and hover only if
    /// nothing is pressed. A press that began elsewhere leaves the state normal.
    /// </summary>
    private void CheckMousePositionButtons(Graphics graphics, Point locationMouse, Point oldLocationMouse) {
      int mouseStateButton = 0;
      if (this.buttonTimeUpHourRectangle.Contains(locationMouse)) {
        this.currentFocusedButton = (int)Buttons.ButtonHourUp;
        if (this.buttonTimeUpHourRectangle.Contains(this.locationMouseDown)) mouseStateButton = (int)ButtonStates.ButtonMouseDown;
        else if (this.locationMouseDown == new Point()) mouseStateButton = (int)ButtonStates.ButtonMouseOver;
      } else if (this.buttonTimeDownHourRectangle.Contains(locationMouse)) {
        this.currentFocusedButton = (int)Buttons.ButtonHourDown;
        if (this.buttonTimeDownHourRectangle.Contains(this.locationMouseDown)) mouseStateButton = (int)ButtonStates.ButtonMouseDown;
        else if (this.locationMouseDown == new Point()) mouseStateButton = (int)ButtonStates.ButtonMouseOver;
      } else if (this.buttonTimeUpMinuteRectangle.Contains(locationMouse)) {
        this.currentFocusedButton = (int)Buttons.ButtonMinuteUp;
        if (this.buttonTimeUpMinuteRectangle.Contains(this.locationMouseDown)) mouseStateButton = (int)ButtonStates.ButtonMouseDown;
        else if (this.locationMouseDown == new Point()) mouseStateButton = (int)ButtonStates.ButtonMouseOver;
      } else if (this.buttonTimeDownMinuteRectangle.Contains(locationMouse)) {
        this.currentFocusedButton = (int)Buttons.ButtonMinuteDown;
        if (this.buttonTimeDownMinuteRectangle.Contains(this.locationMouseDown)) mouseStateButton = (int)ButtonStates.ButtonMouseDown;
        else if (this.locationMouseDown == new Point()) mouseStateButton = (int)ButtonStates.ButtonMouseOver;
      }

      if (mouseStateButton != (int)ButtonStates.ButtonNormal) {
        ChangeButtons(graphics, locationMouse, oldLocationMouse, mouseStateButton);
      } else {
        // If the pointer has left the focused arrow, it is repainted normal once and the focus is
        // cleared; with nothing focused there is nothing to undo.
        if (this.currentFocusedButton == 0) return;
        DrawButtons(graphics, this.currentFocusedButton, locationMouse, mouseStateButton);
        this.currentFocusedButton = 0;
      }
    }

    /// <summary>
    /// Steps the time only when the arrow is pressed and both points are equal. The owner's
    /// OnMouseDown passes equal points, while drags pass the previous and the current position.
    /// </summary>
    private void ChangeButtons(Graphics graphics, Point locationMouse, Point oldLocationMouse, int mouseStateButton) {
      DrawButtons(graphics, this.currentFocusedButton, locationMouse, mouseStateButton);
      if (mouseStateButton != (int)ButtonStates.ButtonMouseDown) return;
      if (locationMouse != oldLocationMouse) return;
      CheckTimeChange(graphics, this.currentFocusedButton);
    }

    /// <summary>
    /// Up arrows add one hour or minute; down arrows subtract one.
    /// </summary>
    private void CheckTimeChange(Graphics graphics, int buttonNumber) {
      switch (buttonNumber) {
        case (int)Buttons.ButtonHourUp:
          CheckDayChange(graphics, 1, (int)Parts.LeftPart);
          break;
        case (int)Buttons.ButtonHourDown:
          CheckDayChange(graphics, -1, (int)Parts.LeftPart);
          break;
        case (int)Buttons.ButtonMinuteUp:
          CheckDayChange(graphics, 1, (int)Parts.RightPart);
          break;
        case (int)Buttons.ButtonMinuteDown:
          CheckDayChange(graphics, -1, (int)Parts.RightPart);
          break;
      }
    }

    /// <summary>
    /// Repaints both fields and their numbers, since a step redraws the whole time.
    /// </summary>
    private void DrawTimeChange(Graphics graphics, int fieldNumberOne, int fieldNumberTwo) {
      DrawTimeFields(graphics, fieldNumberOne);
      DrawTimeNumbers(graphics, fieldNumberOne);
      DrawTimeFields(graphics, fieldNumberTwo);
      DrawTimeNumbers(graphics, fieldNumberTwo);
    }

    /// <summary>
    /// Goes on only when the press point and the current point are both in the hour wheel, or both
    /// in the minute wheel with the button held. Otherwise the cursor is left alone.
    /// </summary>
    private void CheckMousePointer(Graphics graphics, int buttonState, Point locationMouse, Point oldLocationMouse) {
      if ((!this.mouseWheelHourRectangle.Contains(this.locationMouseDown) || !this.mouseWheelHourRectangle.Contains(locationMouse)) &&
        (!this.mouseWheelMinuteRectangle.Contains(this.locationMouseDown) || !this.mouseWheelMinuteRectangle.Contains(locationMouse) || buttonState != (int)ButtonStates.ButtonMouseDown)) return;
      Cursor.Current = Cursors.Hand;
      if (locationMouse != oldLocationMouse) {
        // Moving up (old Y greater) gives +1, moving down gives -1, and a purely horizontal move
        // stays +1. Here Parts.LeftPart stands for the number 1.
        int mouseWheel = (int)Parts.LeftPart;
        if (oldLocationMouse.Y > locationMouse.Y) mouseWheel = (int)Parts.LeftPart;
        else if (oldLocationMouse.Y < locationMouse.Y) mouseWheel = -1;
        // checkButton 1 makes each drag move a fixed 3 counter steps, not a value scaled by scroll
        // lines.
        CheckMouseWheel(graphics, mouseWheel, 1, locationMouse);
      } else Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// A pointer over the hour wheel or hour field changes hours; over the minute wheel or field it
    /// changes minutes; anywhere else nothing happens. The wheel image is redrawn only when
    /// CheckDayChange accepts the step.
    /// </summary>
    internal void CheckMouseWheel(Graphics graphics, int wheelDirection, int checkButton, Point locationMouse) {
      bool checkTimeChange;
      int mouseWheelNumber;
      int direction = 0;
      // Only the sign is kept, so one wheel event changes the time by exactly one unit. A zero
      // delta gives 0, which CheckDayChange accepts without changing the time.
      if (wheelDirection > 0) direction = (int)Parts.LeftPart;
      else if (wheelDirection < 0) direction = -1;

      if (this.mouseWheelHourRectangle.Contains(locationMouse) || this.timeFieldHourRectagle.Contains(locationMouse)) {
        mouseWheelNumber = CheckMouseWheelNumber(this.mouseWheelNumberHour, wheelDirection, checkButton);
        this.mouseWheelNumberHour = mouseWheelNumber;
        checkTimeChange = CheckDayChange(graphics, direction, (int)Parts.LeftPart);
        if (checkTimeChange) DrawWheels(graphics, (int)Parts.LeftPart);
      } else if (this.mouseWheelMinuteRectangle.Contains(locationMouse) || this.timeFieldMinuteRectagle.Contains(locationMouse)) {
        mouseWheelNumber = CheckMouseWheelNumber(this.mouseWheelNumberMinute, wheelDirection, checkButton);
        this.mouseWheelNumberMinute = mouseWheelNumber;
        checkTimeChange = CheckDayChange(graphics, direction, (int)Parts.RightPart);
        if (checkTimeChange) DrawWheels(graphics, (int)Parts.RightPart);
      }
    }

    /// <summary>
    /// With checkButton 0 the change is scroll lines x delta / 120, so 3 lines and a delta of -120
    /// give -3. With 1 it is 3 x the direction.
    /// </summary>
    private static int CheckMouseWheelNumber(int mouseWheelNumberTime, int wheelDirection, int checkButton) {
      int wheelChangeNumber = 3 * wheelDirection;
      if (checkButton == 0) wheelChangeNumber = SystemInformation.MouseWheelScrollLines * wheelDirection / 120;
      mouseWheelNumberTime = mouseWheelNumberTime + wheelChangeNumber;
      // A sum of 0 jumps to ±3 in the direction of travel. Sums past 9 or below -9 go back to 3 or
      // -3, for example 9 + 3 = 12 becomes 3.
      if (mouseWheelNumberTime == 0 && wheelChangeNumber > 0) mouseWheelNumberTime = 3;
      else if (mouseWheelNumberTime == 0 && wheelChangeNumber < 0) mouseWheelNumberTime = -3;
      if (mouseWheelNumberTime > 9) mouseWheelNumberTime = 3;
      else if (mouseWheelNumberTime < -9) mouseWheelNumberTime = -3;
      return mouseWheelNumberTime;
    }

    /// <summary>
    /// Applies one hour or minute step, keeps the date fixed and returns false when the step is
    /// refused.
    /// </summary>
    private bool CheckDayChange(Graphics graphics, int timeChange, int check) {
      // At exactly DateTime.MinValue or MaxValue, a step beyond the limit is refused.
      if (timeChange < 0 && this.Value == DateTime.MinValue) return false;
      if (timeChange > 0 && this.Value == DateTime.MaxValue) return false;
      DateTime newTime = this.Value;
      if (check == (int)Parts.LeftPart) {
        // On the first or last representable day, an hour step past midnight would go outside the
        // DateTime range and AddHours would throw, so it is refused instead of wrapped.
        if (this.Value.Date == DateTime.MinValue.Date && newTime.Hour == 0 && timeChange < 0) return false;
        if (this.Value.Date == DateTime.MaxValue.Date && newTime.Hour == 23 && timeChange > 0) return false;
        newTime = newTime.AddHours(timeChange);
      }
      if (check == (int)Parts.RightPart) {
        // The same range guard for minutes: 00:00 on the first day cannot go back, and 23:59 on
        // the last day cannot go forward.
        if (this.Value.Date == DateTime.MinValue.Date && newTime.Hour == 0 && newTime.Minute == 0 && timeChange < 0) return false;
        if (this.Value.Date == DateTime.MaxValue.Date && newTime.Hour == 23 && newTime.Minute == 59 && timeChange > 0) return false;
        newTime = newTime.AddMinutes(timeChange);
      }
      // Undoes a crossing into another day. For example, 23:30 plus one hour gives 00:30 the next
      // day, which becomes 00:30 on the same day; 00:00 minus one minute becomes 23:59 on the same
      // day.
      if (newTime.Date > this.Value.Date) newTime = newTime.AddDays(-1);
      else if (newTime.Date < this.Value.Date) newTime = newTime.AddDays(1);
      // Through the setter, so ValueChanged fires when the time differs.
      this.Value = newTime;
      DrawTimeChange(graphics, (int)Parts.LeftPart, (int)Parts.RightPart);
      return true;
    }

    /// <summary>
    /// Stores the press point that CheckMousePositionButtons and CheckMousePointer compare against;
    /// (0,0) means released.
    /// </summary>
    internal void SetMouseDownLocation(Point location) {
      this.locationMouseDown = location;
    }

    /// <summary>
    /// The private setter raises ValueChanged only on a real change. The owner reads the new time
    /// through the getter.
    /// </summary>
    internal DateTime Value {
      get { return value; }
      private set {
        if (this.value == value) return;
        this.value = value;
        if (this.ValueChanged != null)
          ValueChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Field selector: 1 is the hour side and 2 the minute side.
    /// </summary>
    private enum Parts {
      LeftPart = 1,
      RightPart = 2
    }

    private enum Buttons {
      ButtonHourUp = 1,
      ButtonHourDown = 2,
      ButtonMinuteUp = 3,
      ButtonMinuteDown = 4
    }

    /// <summary>
    /// Shared with the owner control, which passes these values as int.
    /// </summary>
    internal enum ButtonStates {
      ButtonNormal = 0,
      ButtonMouseOver = 1,
      ButtonMouseDown = 2
    }
  }
}
