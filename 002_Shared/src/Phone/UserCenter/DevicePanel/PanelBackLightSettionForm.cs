/*
 * Shows a settings screen for a panel device where the user edits two brightness levels, an
 * energy-saving mode and two key colors, then writes them all back to the device. ShowForm loads
 * the three settings objects on a worker thread and only then builds the controls on the main
 * thread. The sliders, switch and color pickers change those objects in place, and nothing reaches
 * the device until the save button runs SavePanelData. All builders read the fields filled by
 * GetDeviceDefultData, so the loading must finish first; when the home is in template mode, every
 * editing control and the save button are disabled.
 */
using System;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DevicePanel
{
	/// <summary>
	/// Holds the loaded settings in four fields that the UI closures and SavePanelData share.
	/// </summary>
	public class PanelBackLightSettionForm : EditorCommonForm
	{
		/// <summary>
		/// Entry point. It stores the panel before starting the worker thread, because
		/// InitMiddleFrame and every device call read panelDevice.
		/// </summary>
		public void ShowForm(Panel i_panel)
		{
			// The content is laid out at fixed heights, and only the energy row grows, so the body
			// does not scroll.
			this.ScrollEnabled = false;
			this.panelDevice = i_panel;
			base.SetTitleText(Language.StringByID(R.MyInternationalizationString.uBackLight));
			// Loading talks to the device, so it runs off the UI thread, and the UI work is passed
			// back to the main thread later.
			RenvetoThreadLogic.Current.RunThread(delegate
			{
				this.InitMiddleFrame();
			}, ShowErrorMode.YES);
		}

		/// <summary>
		/// Runs on the worker thread. It builds nothing if any of the three reads failed, because
		/// GetDeviceDefultData has already closed the progress bar in reload mode.
		/// </summary>
		private void InitMiddleFrame()
		{
			bool deviceDefultData = this.GetDeviceDefultData();
			if (!deviceDefultData)
			{
				return;
			}
			RenvetoThreadLogic.Current.RunMain(delegate
			{
				// Clears the body first, so that building the screen again after a reload does not
				// stack a second copy of the controls.
				base.ClearBodyFrame();
				// This container holds both slider sections. It starts at 170, the collapsed
				// height of the energy row, and the energy row moves it down when it expands.
				FrameLayout frameLayout = new FrameLayout();
				frameLayout.Height = Application.GetRealHeight(1003);
				frameLayout.Y = Application.GetRealHeight(170);
				base.bodyFrameLayout.AddChidren(frameLayout);
				// The energy row is added to bodyFrameLayout itself. It receives the container
				// only so that it can shift the container's Y when it resizes.
				this.AddEnergyConservationRow(frameLayout);
				this.AddBeforeClickProgress(frameLayout);
				this.AddAfterClickProgress(frameLayout);
				BottomClickButton bottomClickButton = new BottomClickButton(907);
				bottomClickButton.TextID = R.MyInternationalizationString.uSave;
				base.bodyFrameLayout.AddChidren(bottomClickButton);
				// Saving makes three device calls, so the click hands the work to a worker thread
				// instead of blocking the UI.
				bottomClickButton.ButtonClickEvent += delegate(Button sender, MouseEventArgs e)
				{
					RenvetoThreadLogic.Current.RunThread(delegate
					{
						this.SavePanelData();
					}, ShowErrorMode.YES);
				};
				// In template mode the screen is view only.
				if (Config.Instance.Home.IsShowTemplate)
				{
					bottomClickButton.CanClick = false;
				}
			}, ShowErrorMode.YES);
		}

		/// <summary>
		/// Adds the energy-saving row with its switch, its percentage readout and its level slider.
		/// When the mode is enabled the row grows by 259 and the slider container moves down by the
		/// same amount. In design units that gives 170 + 259 = 429 for both the row height and the
		/// container's Y, so the lower sections stay right under the row.
		/// </summary>
		private void AddEnergyConservationRow(FrameLayout frameLinght)
		{
			FrameRowControl frameRowControl = new FrameRowControl(0);
			frameRowControl.BackgroundColor = UserCenterColor.Current.White;
			frameRowControl.UseClickStatu = false;
			frameRowControl.Height = Application.GetRealHeight(170);
			base.bodyFrameLayout.AddChidren(frameRowControl);
			// Both labels are created before the switch handler so that the closure can show and
			// hide them. The first is the caption and the second shows the level as a percentage.
			NormalViewControl btnProgressView = new NormalViewControl(200, 49, true);
			NormalViewControl btnProgress = new NormalViewControl(200, 49, true);
			frameRowControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEnergyConservationMode), 400, true);
			MostRightIconControl btnSwitch = frameRowControl.AddMostRightSwitchIcon();
			// Flips the switch and writes the new state into energyModeInfo. It adds or removes
			// exactly 259 from both the row height and the container Y, so repeated toggling
			// returns to the collapsed layout.
			btnSwitch.ButtonClickEvent += delegate(object sender, MouseEventArgs args)
			{
				btnSwitch.IsSelected = !btnSwitch.IsSelected;
				this.energyModeInfo.enable = btnSwitch.IsSelected;
				int realHeight = Application.GetRealHeight(259);
				if (btnSwitch.IsSelected)
				{
					frameRowControl.Height += realHeight;
					frameLinght.Y += realHeight;
					btnProgressView.Visible = true;
					btnProgress.Visible = true;
					return;
				}
				frameRowControl.Height -= realHeight;
				frameLinght.Y -= realHeight;
				btnProgressView.Visible = false;
				btnProgress.Visible = false;
			};
			// Setting the initial selection does not perform the expansion itself. The layout for
			// an enabled mode is applied further down, once all children exist.
			if (this.energyModeInfo.enable)
			{
				btnSwitch.IsSelected = true;
			}
			btnProgressView.X = ControlCommonResourse.XXLeft;
			btnProgressView.Y = Application.GetRealHeight(164);
			btnProgressView.TextSize = 12f;
			btnProgressView.TextColor = UserCenterColor.Current.TextGrayColor1;
			btnProgressView.TextID = R.MyInternationalizationString.uNowLuminance;
			frameRowControl.AddChidren(btnProgressView, ChidrenBindMode.BindEvent);
			// Hidden until the mode is enabled.
			btnProgressView.Visible = false;
			btnProgress.X = Application.GetRealWidth(222);
			btnProgress.Y = Application.GetRealHeight(164);
			btnProgress.TextSize = 12f;
			btnProgress.TextColor = UserCenterColor.Current.TextGrayColor1;
			btnProgress.Text = this.energyModeInfo.level.ToString() + "%";
			frameRowControl.AddChidren(btnProgress, ChidrenBindMode.BindEvent);
			btnProgress.Visible = false;
			SeekBarControl seekBar = new SeekBarControl(962);
			seekBar.Y = Application.GetRealHeight(253);
			seekBar.ProgressBarColor = 4282292724u;
			frameRowControl.AddChidren(seekBar, ChidrenBindMode.BindEvent);
			// Each change of the slider updates the readout and stores the value in
			// energyModeInfo.level. That value is sent only on save.
			seekBar.ProgressChangedEvent += delegate(int div, int value)
			{
				btnProgress.Text = value.ToString() + "%";
				this.energyModeInfo.level = value;
			};
			// The initial progress is set after the handler is attached.
			seekBar.Progress = this.energyModeInfo.level;
			NormalViewControl normalViewControl = new NormalViewControl(200, 49, true);
			normalViewControl.X = ControlCommonResourse.XXLeft;
			normalViewControl.Y = Application.GetRealHeight(325);
			normalViewControl.TextSize = 12f;
			normalViewControl.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl.Text = "0%";
			frameRowControl.AddChidren(normalViewControl, ChidrenBindMode.BindEvent);
			NormalViewControl normalViewControl2 = new NormalViewControl(200, 49, true);
			// The 100% label is placed from the right edge of the container, 249 in from its
			// width, and right-aligned.
			normalViewControl2.X = frameLinght.Width - Application.GetRealWidth(249);
			normalViewControl2.Y = Application.GetRealHeight(325);
			normalViewControl2.TextAlignment = TextAlignment.CenterRight;
			normalViewControl2.TextSize = 12f;
			normalViewControl2.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl2.Text = "100%";
			frameRowControl.AddChidren(normalViewControl2, ChidrenBindMode.BindEvent);
			// Applies the same 259 expansion as the switch handler for a mode that was already on
			// when loaded. Turning it off later then subtracts exactly what was added here.
			if (this.energyModeInfo.enable)
			{
				int realHeight = Application.GetRealHeight(259);
				frameRowControl.Height += realHeight;
				frameLinght.Y += realHeight;
				btnProgressView.Visible = true;
				btnProgress.Visible = true;
			}
			// Template mode leaves the row visible but disables both the switch and the slider.
			if (Config.Instance.Home.IsShowTemplate)
			{
				btnSwitch.CanClick = false;
				seekBar.Enable = false;
			}
		}

		/// <summary>
		/// Builds the first slider section. Its caption sits at 35, and a white card at 107 with
		/// height 395 sits inside the shared container. The slider edits panelBacklightLevel, and
		/// the color swatch edits the Close color of keyColorData.
		/// </summary>
		private void AddBeforeClickProgress(FrameLayout frameLinght)
		{
			NormalViewControl normalViewControl = new NormalViewControl(600, 49, true);
			normalViewControl.X = ControlCommonResourse.XXLeft;
			normalViewControl.Y = Application.GetRealHeight(35);
			normalViewControl.TextSize = 12f;
			normalViewControl.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl.TextID = R.MyInternationalizationString.uBeforeClick;
			frameLinght.AddChidren(normalViewControl);
			FrameLayout frameLayout = new FrameLayout();
			frameLayout.Y = Application.GetRealHeight(107);
			frameLayout.Height = Application.GetRealHeight(395);
			frameLayout.BackgroundColor = UserCenterColor.Current.White;
			frameLinght.AddChidren(frameLayout);
			NormalViewControl normalViewControl2 = new NormalViewControl(200, 49, true);
			normalViewControl2.X = ControlCommonResourse.XXLeft;
			normalViewControl2.Y = Application.GetRealHeight(52);
			normalViewControl2.TextSize = 12f;
			normalViewControl2.TextColor = UserCenterColor.Current.TextGrayColor1;
			normalViewControl2.TextID = R.MyInternationalizationString.uNowLuminance;
			frameLayout.AddChidren(normalViewControl2);
			NormalViewControl normalViewControl3 = new NormalViewControl(200, 49, true);
			normalViewControl3.X = Application.GetRealWidth(222);
			normalViewControl3.Y = Application.GetRealHeight(52);
			normalViewControl3.TextSize = 12f;
			normalViewControl3.TextColor = UserCenterColor.Current.TextGrayColor1;
			// The readout starts from the loaded level, and the slider handler keeps it current
			// afterwards.
			normalViewControl3.Text = this.linghtLevelInfo.panelBacklightLevel.ToString() + "%";
			frameLayout.AddChidren(normalViewControl3);
			SeekBarControl seekBar = new SeekBarControl(962);
			seekBar.Y = Application.GetRealHeight(147);
			frameLayout.AddChidren(seekBar);
			// Writes the level straight into linghtLevelInfo, which SavePanelData sends as the
			// backlight argument.
			seekBar.ProgressChangedEvent += delegate(int div, int value)
			{
				normalViewControl3.Text = value.ToString() + "%";
				this.linghtLevelInfo.panelBacklightLevel = value;
			};
			seekBar.Progress = this.linghtLevelInfo.panelBacklightLevel;
			NormalViewControl normalViewControl4 = new NormalViewControl(200, 49, true);
			normalViewControl4.X = ControlCommonResourse.XXLeft;
			normalViewControl4.Y = Application.GetRealHeight(216);
			normalViewControl4.TextSize = 12f;
			normalViewControl4.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl4.Text = "0%";
			frameLayout.AddChidren(normalViewControl4);
			NormalViewControl normalViewControl5 = new NormalViewControl(200, 49, true);
			normalViewControl5.X = frameLinght.Width - Application.GetRealWidth(249);
			normalViewControl5.Y = Application.GetRealHeight(216);
			normalViewControl5.TextAlignment = TextAlignment.CenterRight;
			normalViewControl5.TextSize = 12f;
			normalViewControl5.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl5.Text = "100%";
			frameLayout.AddChidren(normalViewControl5);
			// A tappable strip on the right of the card that holds the color caption, the swatch
			// and an arrow. Its X is the container width minus the left margin minus its own width
			// of 262, so it lines up with the right margin.
			FrameLayoutStatuControl frameLayoutStatuControl = new FrameLayoutStatuControl(0);
			frameLayoutStatuControl.UseClickStatu = false;
			frameLayoutStatuControl.Width = Application.GetRealHeight(262);
			frameLayoutStatuControl.Height = base.GetPictrueRealSize(79);
			frameLayoutStatuControl.Y = Application.GetRealHeight(26);
			frameLayoutStatuControl.X = frameLinght.Width - ControlCommonResourse.XXLeft - Application.GetRealHeight(262);
			frameLayout.AddChidren(frameLayoutStatuControl);
			NormalViewControl normalViewControl6 = new NormalViewControl(Application.GetRealHeight(110), base.GetPictrueRealSize(49), false);
			normalViewControl6.Gravity = Gravity.CenterVertical;
			normalViewControl6.TextAlignment = TextAlignment.CenterRight;
			normalViewControl6.TextSize = 12f;
			normalViewControl6.Y = Application.GetRealHeight(5);
			normalViewControl6.TextColor = UserCenterColor.Current.TextGrayColor1;
			normalViewControl6.TextID = R.MyInternationalizationString.uColor;
			frameLayoutStatuControl.AddChidren(normalViewControl6, ChidrenBindMode.BindEvent);
			// The stored color channels are hex strings. For example "ff", "80" and "0" parse to
			// 255, 128 and 0. A string that is not valid hex throws here, and the values are then
			// cast to byte, so only the low 8 bits are kept.
			int num = Convert.ToInt32(this.keyColorData.CloseColorR, 16);
			int num2 = Convert.ToInt32(this.keyColorData.CloseColorG, 16);
			int num3 = Convert.ToInt32(this.keyColorData.CloseColorB, 16);
			// With 255, 128 and 0 this gives 0xFFFF8000, an opaque orange.
			uint colorByRGB = this.GetColorByRGB((byte)num, (byte)num2, (byte)num3);
			FrameLayoutStatuControl frameLayoutStatuControl2 = new FrameLayoutStatuControl(0);
			frameLayoutStatuControl2.UseClickStatu = false;
			frameLayoutStatuControl2.Height = base.GetPictrueRealSize(79);
			frameLayoutStatuControl2.Width = base.GetPictrueRealSize(79);
			// The swatch ring is placed 18 to the right of the caption.
			frameLayoutStatuControl2.X = normalViewControl6.Right + Application.GetRealHeight(18);
			frameLayoutStatuControl2.Radius = (uint)base.GetPictrueRealSize(79) / 2U;
			frameLayoutStatuControl2.BorderWidth = 1U;
			frameLayoutStatuControl2.BorderColor = 4291611852U;
			frameLayoutStatuControl.AddChidren(frameLayoutStatuControl2, ChidrenBindMode.NotBind);
			// The inner dot is the ring size minus a 7 inset on each side, so a thin gap shows
			// between the dot and the ring border. At a 1:1 scale that is 79 - 7 - 7 = 65, with a
			// radius of 32.
			int num4 = frameLayoutStatuControl2.Height - base.GetPictrueRealSize(7) - base.GetPictrueRealSize(7);
			NormalViewControl normalViewControl7 = new NormalViewControl(num4, num4, false);
			normalViewControl7.Gravity = Gravity.Center;
			normalViewControl7.Radius = (uint)num4 / 2U;
			normalViewControl7.BackgroundColor = colorByRGB;
			frameLayoutStatuControl2.AddChidren(normalViewControl7, ChidrenBindMode.NotBind);
			frameLayoutStatuControl.ChangedChidrenBindMode(frameLayoutStatuControl2, ChidrenBindMode.BindEvent);
			// The slider bar is tinted with the current key color, and the picker callback
			// re-tints it.
			seekBar.ProgressBarColor = colorByRGB;
			NormalViewControl normalViewControl8 = new NormalViewControl(base.GetPictrueRealSize(58), base.GetPictrueRealSize(58), false);
			normalViewControl8.UnSelectedImagePath = "Item/RightNext.png";
			normalViewControl8.Y = Application.GetRealHeight(5);
			normalViewControl8.X = frameLayoutStatuControl.Width - base.GetPictrueRealSize(58);
			frameLayoutStatuControl.AddChidren(normalViewControl8, ChidrenBindMode.BindEvent);
			// The arrow is moved down by 8 after it is added, so it sits lower than the other
			// children at Y 5.
			normalViewControl8.Y += base.GetPictrueRealSize(8);
			// Opens the color picker seeded with the current channel values. Because the callback
			// overwrites the captured num, num2 and num3, the next opening starts from the last
			// color picked instead of the loaded one.
			frameLayoutStatuControl.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
			{
				PanelColorSelectForm panelColorSelectForm = new PanelColorSelectForm();
				panelColorSelectForm.AddForm(new object[]
				{
					num,
					num2,
					num3
				});
				panelColorSelectForm.FinishSelectColorEvent += delegate(int Rcolor, int Gcolor, int Bcolor)
				{
					num = Rcolor;
					num2 = Gcolor;
					num3 = Bcolor;
					// Convert.ToString with base 16 writes lowercase hex without padding, so 10 is
					// stored as "a" and 255 as "ff". Parsing it back above gives the same numbers.
					this.keyColorData.CloseColorR = Convert.ToString(Rcolor, 16);
					this.keyColorData.CloseColorG = Convert.ToString(Gcolor, 16);
					this.keyColorData.CloseColorB = Convert.ToString(Bcolor, 16);
					normalViewControl7.BackgroundColor = this.GetColorByRGB((byte)Rcolor, (byte)Gcolor, (byte)Bcolor);
					seekBar.ProgressBarColor = normalViewControl7.BackgroundColor;
				};
			};
			// Template mode blocks the color picker and the slider.
			if (Config.Instance.Home.IsShowTemplate)
			{
				frameLayoutStatuControl.CanClick = false;
				seekBar.Enable = false;
			}
		}

		/// <summary>
		/// Mirrors the first section 501 lower: caption at 536 and card at 608, keeping the same 72
		/// gap. This slider edits panelDirectionsLevel and the swatch edits the Open color of
		/// keyColorData.
		/// </summary>
		private void AddAfterClickProgress(FrameLayout frameLinght)
		{
			NormalViewControl normalViewControl = new NormalViewControl(600, 49, true);
			normalViewControl.X = ControlCommonResourse.XXLeft;
			normalViewControl.Y = Application.GetRealHeight(536);
			normalViewControl.TextSize = 12f;
			normalViewControl.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl.TextID = R.MyInternationalizationString.uAfterClick;
			frameLinght.AddChidren(normalViewControl);
			FrameLayout frameLayout = new FrameLayout();
			frameLayout.Y = Application.GetRealHeight(608);
			frameLayout.Height = Application.GetRealHeight(395);
			frameLayout.BackgroundColor = UserCenterColor.Current.White;
			frameLinght.AddChidren(frameLayout);
			NormalViewControl normalViewControl2 = new NormalViewControl(200, 49, true);
			normalViewControl2.X = ControlCommonResourse.XXLeft;
			normalViewControl2.Y = Application.GetRealHeight(52);
			normalViewControl2.TextSize = 12f;
			normalViewControl2.TextColor = UserCenterColor.Current.TextGrayColor1;
			normalViewControl2.TextID = R.MyInternationalizationString.uNowLuminance;
			frameLayout.AddChidren(normalViewControl2);
			NormalViewControl normalViewControl3 = new NormalViewControl(200, 49, true);
			normalViewControl3.X = Application.GetRealWidth(222);
			normalViewControl3.Y = Application.GetRealHeight(52);
			normalViewControl3.TextSize = 12f;
			normalViewControl3.TextColor = UserCenterColor.Current.TextGrayColor1;
			normalViewControl3.Text = this.linghtLevelInfo.panelDirectionsLevel.ToString() + "%";
			frameLayout.AddChidren(normalViewControl3);
			SeekBarControl seekBar = new SeekBarControl(962);
			seekBar.Y = Application.GetRealHeight(147);
			frameLayout.AddChidren(seekBar);
			// Stores the value in panelDirectionsLevel, which is the first level argument passed
			// to SetDeviceLightSettion on save.
			seekBar.ProgressChangedEvent += delegate(int div, int value)
			{
				normalViewControl3.Text = value.ToString() + "%";
				this.linghtLevelInfo.panelDirectionsLevel = value;
			};
			seekBar.Progress = this.linghtLevelInfo.panelDirectionsLevel;
			NormalViewControl normalViewControl4 = new NormalViewControl(200, 49, true);
			normalViewControl4.X = ControlCommonResourse.XXLeft;
			normalViewControl4.Y = Application.GetRealHeight(216);
			normalViewControl4.TextSize = 12f;
			normalViewControl4.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl4.Text = "0%";
			frameLayout.AddChidren(normalViewControl4);
			NormalViewControl normalViewControl5 = new NormalViewControl(200, 49, true);
			normalViewControl5.X = frameLinght.Width - Application.GetRealWidth(249);
			normalViewControl5.Y = Application.GetRealHeight(216);
			normalViewControl5.TextAlignment = TextAlignment.CenterRight;
			normalViewControl5.TextSize = 12f;
			normalViewControl5.TextColor = UserCenterColor.Current.TextGrayColor3;
			normalViewControl5.Text = "100%";
			frameLayout.AddChidren(normalViewControl5);
			FrameLayoutStatuControl frameLayoutStatuControl = new FrameLayoutStatuControl(0);
			frameLayoutStatuControl.UseClickStatu = false;
			frameLayoutStatuControl.Width = Application.GetRealHeight(262);
			frameLayoutStatuControl.Height = base.GetPictrueRealSize(79);
			frameLayoutStatuControl.Y = Application.GetRealHeight(26);
			frameLayoutStatuControl.X = frameLinght.Width - ControlCommonResourse.XXLeft - Application.GetRealHeight(262);
			frameLayout.AddChidren(frameLayoutStatuControl);
			NormalViewControl normalViewControl6 = new NormalViewControl(Application.GetRealHeight(110), base.GetPictrueRealSize(49), false);
			normalViewControl6.Gravity = Gravity.CenterVertical;
			normalViewControl6.TextAlignment = TextAlignment.CenterRight;
			normalViewControl6.TextSize = 12f;
			normalViewControl6.Y = Application.GetRealHeight(5);
			normalViewControl6.TextColor = UserCenterColor.Current.TextGrayColor1;
			normalViewControl6.TextID = R.MyInternationalizationString.uColor;
			frameLayoutStatuControl.AddChidren(normalViewControl6, ChidrenBindMode.BindEvent);
			// Parsed the same way as the Close color, so invalid hex throws and values above 255
			// are truncated by the byte casts below.
			int num = Convert.ToInt32(this.keyColorData.OpenColorR, 16);
			int num2 = Convert.ToInt32(this.keyColorData.OpenColorG, 16);
			int num3 = Convert.ToInt32(this.keyColorData.OpenColorB, 16);
			uint colorByRGB = this.GetColorByRGB((byte)num, (byte)num2, (byte)num3);
			FrameLayoutStatuControl frameLayoutStatuControl2 = new FrameLayoutStatuControl(0);
			frameLayoutStatuControl2.UseClickStatu = false;
			frameLayoutStatuControl2.Height = base.GetPictrueRealSize(79);
			frameLayoutStatuControl2.Width = base.GetPictrueRealSize(79);
			frameLayoutStatuControl2.X = normalViewControl6.Right + Application.GetRealHeight(18);
			frameLayoutStatuControl2.Radius = (uint)base.GetPictrueRealSize(79) / 2U;
			frameLayoutStatuControl2.BorderWidth = 1U;
			frameLayoutStatuControl2.BorderColor = 4291611852U;
			frameLayoutStatuControl.AddChidren(frameLayoutStatuControl2, ChidrenBindMode.NotBind);
			int num4 = frameLayoutStatuControl2.Height - base.GetPictrueRealSize(7) - base.GetPictrueRealSize(7);
			NormalViewControl normalViewControl7 = new NormalViewControl(num4, num4, false);
			normalViewControl7.Gravity = Gravity.Center;
			normalViewControl7.Radius = (uint)num4 / 2U;
			normalViewControl7.BackgroundColor = colorByRGB;
			frameLayoutStatuControl2.AddChidren(normalViewControl7, ChidrenBindMode.NotBind);
			frameLayoutStatuControl.ChangedChidrenBindMode(frameLayoutStatuControl2, ChidrenBindMode.BindEvent);
			seekBar.ProgressBarColor = colorByRGB;
			NormalViewControl normalViewControl8 = new NormalViewControl(base.GetPictrueRealSize(58), base.GetPictrueRealSize(58), false);
			normalViewControl8.UnSelectedImagePath = "Item/RightNext.png";
			normalViewControl8.Y = Application.GetRealHeight(5);
			normalViewControl8.X = frameLayoutStatuControl.Width - base.GetPictrueRealSize(58);
			frameLayoutStatuControl.AddChidren(normalViewControl8, ChidrenBindMode.BindEvent);
			normalViewControl8.Y += base.GetPictrueRealSize(8);
			// Same picker flow as the first section, but the result is written to the Open
			// channels.
			frameLayoutStatuControl.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
			{
				PanelColorSelectForm panelColorSelectForm = new PanelColorSelectForm();
				panelColorSelectForm.AddForm(new object[]
				{
					num,
					num2,
					num3
				});
				panelColorSelectForm.FinishSelectColorEvent += delegate(int Rcolor, int Gcolor, int Bcolor)
				{
					num = Rcolor;
					num2 = Gcolor;
					num3 = Bcolor;
					this.keyColorData.OpenColorR = Convert.ToString(Rcolor, 16);
					this.keyColorData.OpenColorG = Convert.ToString(Gcolor, 16);
					this.keyColorData.OpenColorB = Convert.ToString(Bcolor, 16);
					normalViewControl7.BackgroundColor = this.GetColorByRGB((byte)Rcolor, (byte)Gcolor, (byte)Bcolor);
					seekBar.ProgressBarColor = normalViewControl7.BackgroundColor;
				};
			};
			// Template mode blocks the picker and the slider here too.
			if (Config.Instance.Home.IsShowTemplate)
			{
				frameLayoutStatuControl.CanClick = false;
				seekBar.Enable = false;
			}
		}

		/// <summary>
		/// Reads the three settings objects in a fixed order and stops at the first null. Fields
		/// read before the failure stay set, and the progress bar closes in reload mode. Only when
		/// all three are present does the bar close normally and true come back.
		/// </summary>
		private bool GetDeviceDefultData()
		{
			// The progress bar is shown before the first read and closed on every return path
			// below.
			base.ShowProgressBar("");
			this.linghtLevelInfo = RenvetoDevicePanelLogic.Current.GetDeviceLightSettion(this.panelDevice);
			if (this.linghtLevelInfo == null)
			{
				base.CloseProgressBar(ShowReLoadMode.YES);
				return false;
			}
			this.energyModeInfo = RenvetoDevicePanelLogic.Current.GetDeviceEnergyConservationMode(this.panelDevice);
			if (this.energyModeInfo == null)
			{
				base.CloseProgressBar(ShowReLoadMode.YES);
				return false;
			}
			this.keyColorData = RenvetoDevicePanelLogic.Current.GetPanelEpointColorInfo(this.panelDevice);
			if (this.keyColorData == null)
			{
				base.CloseProgressBar(ShowReLoadMode.YES);
				return false;
			}
			base.CloseProgressBar(ShowReLoadMode.NO);
			return true;
		}

		/// <summary>
		/// Writes the three settings in the order they were loaded and stops at the first one that
		/// fails. Writes that already succeeded stay on the device, and the form stays open so the
		/// user can retry. The form closes only after all three succeed.
		/// </summary>
		private void SavePanelData()
		{
			base.ShowProgressBar("");
			// The directions level is passed before the backlight level.
			bool flag = RenvetoDevicePanelLogic.Current.SetDeviceLightSettion(this.panelDevice, this.linghtLevelInfo.panelDirectionsLevel, this.linghtLevelInfo.panelBacklightLevel);
			if (!flag)
			{
				// Every failure path closes the progress bar before returning.
				base.CloseProgressBar(ShowReLoadMode.NO);
				return;
			}
			// The time value is not edited on this screen and is sent back exactly as it was
			// loaded.
			flag = RenvetoDevicePanelLogic.Current.SetDeviceEnergyConservationMode(this.panelDevice, this.energyModeInfo.enable, this.energyModeInfo.time, this.energyModeInfo.level);
			if (!flag)
			{
				base.CloseProgressBar(ShowReLoadMode.NO);
				return;
			}
			// Sends the whole color object, including the hex strings written by the pickers.
			flag = RenvetoDevicePanelLogic.Current.SetPanelEpointColorInfo(this.panelDevice, this.keyColorData);
			if (!flag)
			{
				base.CloseProgressBar(ShowReLoadMode.NO);
				return;
			}
			base.CloseProgressBar(ShowReLoadMode.NO);
			// Closing the form touches the UI, so it is handed back to the main thread.
			RenvetoThreadLogic.Current.RunMain(delegate
			{
				base.CloseForm();
			}, ShowErrorMode.YES);
		}

		/// <summary>
		/// Packs the channels into an ARGB value with full alpha: 0xFF000000 + R·65536 + G·256 + B.
		/// The largest input, 255 for each channel, gives 0xFFFFFFFF, which still fits in a uint.
		/// </summary>
		private uint GetColorByRGB(byte R, byte G, byte B)
		{
			return (uint)(4278190080L + (R * 256 * 256 + G * 256 + B));
		}

		/// <summary>
		/// Set by ShowForm and used for every read and write.
		/// </summary>
		private Panel panelDevice;

		/// <summary>
		/// Holds both slider levels. The slider handlers change it in place.
		/// </summary>
		private Panel.PanelSwitchLevelInfo linghtLevelInfo;

		/// <summary>
		/// Holds the switch state and level from the energy row, plus a time value that is passed
		/// through unchanged.
		/// </summary>
		private Panel.PanelSaveEnergyModeInfo energyModeInfo;

		/// <summary>
		/// Holds the Close and Open colors as hex strings per channel, updated by the color
		/// pickers.
		/// </summary>
		private Panel.KeyColorData keyColorData;
	}
}
