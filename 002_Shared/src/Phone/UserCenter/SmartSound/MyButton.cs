/*
 * Button whose width follows its content. Setting Text or BackgroundColor resizes it to the
 * measured text width plus a fixed scaled margin, and the chosen text size is pushed to the base
 * button.
 */
namespace Shared.Phone.UserCenter.SmartSound
{
	public class MyButton : Button
	{
		private float textSize = 15;
		public MyButton ()
			: base()
		{
            base.TextSize = textSize;
		}

		public new float TextSize
		{
			get
			{
				return base.TextSize;
			}
			set
			{
				textSize = value;
                base.TextSize = textSize;
			}
		}

		/// <summary>
		/// Text is hidden with new, not overridden, so the resize runs only when the property is
		/// set through a MyButton reference.
		/// </summary>
		public new string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				recalculateWidth();
			}
		}

		public override uint BackgroundColor
		{
			get
			{
				return base.BackgroundColor;
			}
			set
			{
				base.BackgroundColor = value;
				recalculateWidth();
			}
		}

		private void recalculateWidth()
		{
            Width = GetTextWidth() + Application.GetRealWidth(50);
		}
	}
}
