/*
 * Draws a thin sunken 3D line, horizontal or vertical, whose thickness is the system 3D border
 * size. Changing Orientation moves the control's current length onto the new axis and shrinks the
 * other axis to that thickness. Painting then draws the border only in that band.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace JalneVia
{
	/// <summary>
	/// 分隔线
	/// </summary>
	public class CalbeNix : UserControl
	{
		Orientation orientationValue;

        public CalbeNix()
		{
            // Repaint the whole line when resized, not just the newly exposed area.
            this.ResizeRedraw = true;
            // Orientation starts at its default, Horizontal, so the height starts as the border
            // thickness.
            this.Height = SystemInformation.Border3DSize.Height;
            // The line cannot take focus and is skipped when tabbing.
            this.SetStyle(ControlStyles.Selectable, false);
            this.TabStop = false;
        }

        [Category("Appearance")]
		public Orientation Orientation
		{
			get
			{
				return orientationValue;
			}
			set
			{
				if (this.orientationValue != value)
				{
					this.orientationValue = value;

					//If we have changed the orientation, we need to turn our height/width settings around 
					//so that they apply to our rotated orientation.
					if (this.orientationValue == Orientation.Horizontal)
					{
						this.Width = this.Height;
						this.Height = SystemInformation.Border3DSize.Height;
					}
					else
					{
						this.Height = this.Width;
						this.Width = SystemInformation.Border3DSize.Width;
					}
				}
            }
        }
        // EatMouseClick，窗口收到这个值，不进行鼠标事件处理，可以用于子窗口
        const int MA_NOACTIVATEANDEAT = 0x0004; 
        const int WM_MOUSEACTIVATE = 0x0021;

        protected override void OnPaint(PaintEventArgs e)
		{
            // Only a band of border thickness is drawn, whatever the control's actual other
            // dimension is.
            if (this.orientationValue == Orientation.Horizontal)
                ControlPaint.DrawBorder3D(e.Graphics,
                    new Rectangle(0, 0, this.Width, SystemInformation.Border3DSize.Height),
                        Border3DStyle.SunkenOuter, Border3DSide.All);
            else
                ControlPaint.DrawBorder3D(e.Graphics,
                    new Rectangle(0, 0, SystemInformation.Border3DSize.Width, this.Height),
                        Border3DStyle.SunkenOuter, Border3DSide.All);
		}
	}
}
