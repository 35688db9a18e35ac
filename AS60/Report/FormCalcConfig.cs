/*
 * Lets the user choose how the calculation interval is picked for two report settings, Auto1 and
 * Auto2. The choices are a six-step track bar, a typed hour/minute/second interval, a 500-second
 * option for Auto1, or the whole measurement time for Auto2. On load, Init sets defaults and
 * LoadData overwrites them from the AS60Config singleton, and the radio handlers keep only the
 * chosen mode's panel enabled. OK checks typed intervals with CheckSpecifiedCalcTime and asks for
 * confirmation when an interval does not divide a day evenly or 500 seconds is chosen. SaveData
 * then writes the shared configuration and saves it to XML.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Report.Properties;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60.Report
{
	public partial class FormCalcConfig : FormConfig
	{
		public FormCalcConfig()
		{
			// The seconds fields are hidden right after the designer builds them, so only hours
			// and minutes can be typed. The hidden boxes still hold the loaded seconds value,
			// which CheckSpecifiedCalcTime and SaveData read.
			InitializeComponent();

			//s  2015.01.08
			// 上限値以下表示用１秒
			this.textBoxAuto1Sec.Visible = false;
			this.labelAuto1Sec.Visible = false;

			// 上限値表示用短時間　１秒
			this.textBoxAuto2Sec.Visible = false;
			this.labelAuto2Sec.Visible = false;
			//e  2015.01.08
		}

		private void textBox_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Lets through only the ASCII digits 0x30 to 0x39 and backspace 0x08, and setting
			// Handled drops any other key; text pasted into the box does not raise KeyPress, so it
			// is not filtered here.
			if( (0x30 > e.KeyChar || 0x39 < e.KeyChar ) &&
				0x08 != e.KeyChar )
			{
				e.Handled = true;
			}
		}

		private void buttonOK_Click( object sender, EventArgs e )
		{
				// Stays true unless a typed interval fails the even-division check or the
				// 500-second option is selected; either case brings up the Yes/No warning below.
				bool isContinue = true;

				if( this.radioButtonAuto1SpecifiedCalc.Checked )
				{
					try
					{
						if (false == this.CheckSpecifiedCalcTime(this.textBoxAuto1Hour, this.textBoxAuto1Minute, this.textBoxAuto1Sec))
						{
							isContinue = false;
						}
					}
					catch (FormConfig.RangeError)
					{
						// A range exception returns with the dialog still open and nothing saved,
						// so the int.Parse calls in SaveData only see text that passed
						// CheckSpecifiedCalcTime.
						return;
					}
					catch (FormConfig.RangeInformation)
					{
						return;
					}
				}
				else if (this.radioButtonAuto1500s.Checked)
				{
					// (2015.01.08 ) 500秒固定の場合
					isContinue = false;
				}

				if (this.radioButtonAuto2SpecifiedCalc.Checked)
				{
					try
					{
						if (false == this.CheckSpecifiedCalcTime(this.textBoxAuto2Hour, this.textBoxAuto2Minute, this.textBoxAuto2Sec))
						{
							isContinue = false;
						}
					}
					catch (FormConfig.RangeError)
					{
						return;
					}
					catch (FormConfig.RangeInformation)
					{
						return;
					}
				}						

				// Answering No returns with the dialog open and the configuration untouched.
				if (false == isContinue)
				{
					System.Windows.Forms.DialogResult dr =
						System.Windows.Forms.MessageBox.Show
						( Resources.SpecifyCalcAlarmMessage
						, CommonResource.InformationTitle
						, MessageBoxButtons.YesNo
						, MessageBoxIcon.Warning);
					if (DialogResult.No == dr)
					{
						return;
					}
				}

				SaveData();

				// Setting DialogResult closes the modal dialog with OK, and it comes after
				// SaveData so the caller sees the saved values.
				this.DialogResult = DialogResult.OK;	
		}

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
		}



		private void radioButtonAuto1SpecifiedCalc_CheckedChanged( object sender, EventArgs e )
		{
			if( this.radioButtonAuto1SpecifiedCalc.Checked )
			{
				this.panelAuto1SpecifiedCalcTime.Enabled = true;
				this.panelAuto1CalcTime.Enabled = false;
			}
			else
			{
				this.panelAuto1SpecifiedCalcTime.Enabled = false;
				this.panelAuto1CalcTime.Enabled = true;
			}
		}

		private void radioButtonAuto2SpecifiedCalc_CheckedChanged( object sender, EventArgs e )
		{
			if( this.radioButtonAuto2SpecifiedCalc.Checked )
			{
				this.panelAuto2SpecifiedCalcTime.Enabled = true;
				this.panelAuto2CalcTime.Enabled = false;
			}
			else
			{
				this.panelAuto2SpecifiedCalcTime.Enabled = false;
				this.panelAuto2CalcTime.Enabled = true;
			}
		}

		/// <summary>
		/// This handler and the Auto2 specified-interval handler both write
		/// panelAuto2CalcTime.Enabled, so when the selection moves between those two buttons, the
		/// handler that fires last decides the panel state.
		/// </summary>
		private void radioButtonAuto2MeasTime_CheckedChanged( object sender, EventArgs e )
		{
			if( this.radioButtonAuto2MeasTime.Checked )
			{
				this.panelAuto2CalcTime.Enabled = false;
			}
			else
			{
				this.panelAuto2CalcTime.Enabled = true;
			}

		}

		private void FormCalcConfig_Load( object sender, EventArgs e )
		{
			// Init runs first so that any field LoadData cannot read keeps the track-bar mode as
			// its default.
			Init();
			LoadData();
		}

		/// <summary>
		/// 初期化（デフォルト値）
		/// </summary>
		private void Init()
		{
			this.radioButtonAuto1CalcTime.Checked = true;
			// The panels are set explicitly after Checked because checking the radio button can
			// fire sibling CheckedChanged handlers, and the panel state would otherwise depend on
			// them.
			this.panelAuto1CalcTime.Enabled = true;
			this.panelAuto1SpecifiedCalcTime.Enabled = false;

			this.radioButtonAuto2CalcTime.Checked = true;
			this.panelAuto2CalcTime.Enabled = true;
			this.panelAuto2SpecifiedCalcTime.Enabled = false;

		}

		/// <summary>
		/// 指定演算時間チェック
		/// </summary>
		/// <param name="textBoxHour"></param>
		/// <param name="textBoxMinute"></param>
		/// <param name="textBoxSec"></param>
		/// <returns>整除</returns>
		/// <exception cref="FormConfig.RangeError"></exception>
		/// <exception cref="FormConfig.RangeInformation"></exception>
		private bool CheckSpecifiedCalcTime(Control textBoxHour, Control textBoxMinute, Control textBoxSec)
		{
			// Hour accepts 0 to 24 (DateTime.MaxValue.Hour is 23, plus one), while minute and
			// second accept 0 to 59. A non-numeric or out-of-range field throws RangeError naming
			// that text box.
			int hour;
			if ( int.TryParse(textBoxHour.Text, out hour)
				&& (hour >= DateTime.MinValue.Hour)
				&& (hour <= (DateTime.MaxValue.Hour + 1)))
			{
				// 何もしない
			}
			else
			{
				throw new FormConfig.RangeError(Resources.SpecifiedCalcTimeRangeError, CommonResource.ErrorTitle, textBoxHour);
			}

			int minute;
			if (int.TryParse(textBoxMinute.Text, out minute)
				&& (minute >= DateTime.MinValue.Minute)
				&& (minute <= DateTime.MaxValue.Minute))
			{
				// 何もしない
			}
			else
			{
				throw new FormConfig.RangeError(Resources.SpecifiedCalcTimeRangeError, CommonResource.ErrorTitle, textBoxMinute);
			}

			int sec;
			if (int.TryParse(textBoxSec.Text, out sec)
				&& (sec >= DateTime.MinValue.Second)
				&& (sec <= DateTime.MaxValue.Second))
			{
				// 何もしない
			}
			else
			{
				throw new FormConfig.RangeError(Resources.SpecifiedCalcTimeRangeError, CommonResource.ErrorTitle, textBoxSec);
			}

			// 時間が[24:00:00]より大きい場合はエラー
			if ((hour == DateTime.MaxValue.Hour + 1)
				&& ((minute != DateTime.MinValue.Minute)
				|| (sec != DateTime.MinValue.Second)))
			{
				// Hour 24 is accepted only as exactly 24:00:00; 24:00:01 or 24:30:00 ends here.
				throw new FormConfig.RangeError(Resources.SpecifiedCalcTimeRangeError, CommonResource.ErrorTitle, textBoxHour);
			}
			// 時間が(0時間は演算不可)
			if( hour == DateTime.MinValue.Hour  && minute == DateTime.MinValue.Minute && sec == DateTime.MinValue.Second)
			{
				// An all-zero interval would make calcTime zero and the modulo below divide by
				// zero, so it is rejected first.
				throw new FormConfig.RangeError(Resources.SpecifiedCalcTimeRangeError, CommonResource.ErrorTitle, textBoxHour);
			}

			// 整除チェック
			int calcTime = hour * CommonDef.MinsPerHour * CommonDef.SecsPerMin + minute * CommonDef.SecsPerMin + sec;
			int oneDay = CommonDef.SecsPerDay;
			// With 60-second minutes, 60-minute hours and an 86400-second day, 1:30:00 gives 5400,
			// which divides the day 16 times, so the result is true. 0:07:00 gives 420, which does
			// not divide it, so the result is false.
			if (oneDay % calcTime != 0)
			{
				// 整除でない場合
				return false;
			}

			return true;
		}

		/// <summary>
		/// 値をコンフィギュレーションに入れる
		/// </summary>
		private void SaveData()
		{
			// 上限値以下
			//    演算間隔
			if( this.radioButtonAuto1CalcTime.Checked )
			{
				// The track-bar position, 0 to 5, is stored as CalcTime by a plain cast, so enum
				// values and slider positions are tied by number.
				AS60Config.Instance().ReportConfig.Auto1CalcTime = (CalcTime)this.trackBarAuto1CalcTime.Value;
			}
			//    指定演算
			else if (this.radioButtonAuto1SpecifiedCalc.Checked)
			{
				// Hours and minutes are stored together as total minutes, with seconds kept
				// separately. Only the selected mode writes its value, so the other mode keeps its
				// previous setting.
				AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime = ReportConfig.HourToMinute(int.Parse(this.textBoxAuto1Hour.Text)) + int.Parse(this.textBoxAuto1Minute.Text);
				AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond = int.Parse(this.textBoxAuto1Sec.Text);
			}
			// The mode flags are written every time, whichever radio button is checked.
			AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc = this.radioButtonAuto1SpecifiedCalc.Checked ? Valid.ON : Valid.OFF;

			// 上限値表示
			//    500秒固定
			AS60Config.Instance().ReportConfig.Auto1CalcTime500s = this.radioButtonAuto1500s.Checked ? Valid.ON : Valid.OFF;
			//    測定時間指定
			if( this.radioButtonAuto2CalcTime.Checked )
			{
				AS60Config.Instance().ReportConfig.Auto2CalcTime = (CalcTime)this.trackBarAuto2CalcTime.Value;
			}
			//    指定演算
            else if (this.radioButtonAuto2SpecifiedCalc.Checked)
            {
                AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime = ReportConfig.HourToMinute(int.Parse(this.textBoxAuto2Hour.Text)) + int.Parse(this.textBoxAuto2Minute.Text);
                AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond = int.Parse(this.textBoxAuto2Sec.Text);
            }
			AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc = this.radioButtonAuto2SpecifiedCalc.Checked ? Valid.ON : Valid.OFF;
			//    測定全時間
			AS60Config.Instance().ReportConfig.Auto2MeasTime = this.radioButtonAuto2MeasTime.Checked ? Valid.ON : Valid.OFF;

			// Saves the whole shared configuration, not only the fields changed here.
			AS60Config.Instance().SaveToXML();
		}

		/// <summary>
		/// コンフィギュレーションからコントロールへ値を出力する
		/// </summary>
		private void LoadData()
		{
			try
			{
				int calcTime;
				int specifiedCalcHour;
				int specifiedCalcMinute;
				int specifiedCalcSec;

				// 上限値以下
				//    演算間隔
				calcTime = (int)AS60Config.Instance().ReportConfig.Auto1CalcTime;
				// Setting TrackBar.Value throws when the value is outside its range (Maximum 5).
				// Any exception in this block skips the remaining fields, which keep Init's
				// defaults.
				this.trackBarAuto1CalcTime.Value = calcTime;

				//    指定演算
				this.radioButtonAuto1SpecifiedCalc.Checked = ((Valid)AS60Config.Instance().ReportConfig.Auto1SpecifiedCalc == Valid.OFF ? false : true);

				// Splits the stored total minutes back into hours and minutes, the reverse of
				// SaveData; for example, 90 with 60-minute hours shows 1 and 30.
				specifiedCalcHour = AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime / CommonDef.MinsPerHour;
				specifiedCalcMinute = AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcTime % CommonDef.MinsPerHour;
				specifiedCalcSec = AS60Config.Instance().ReportConfig.Auto1SpecifiedCalcSecond;
				this.textBoxAuto1Hour.Text = specifiedCalcHour.ToString();
				this.textBoxAuto1Minute.Text = specifiedCalcMinute.ToString();
				this.textBoxAuto1Sec.Text = specifiedCalcSec.ToString();

				// 上限値表示
				//    500秒固定

				this.radioButtonAuto1500s.Checked = ((Valid)AS60Config.Instance().ReportConfig.Auto1CalcTime500s == Valid.OFF ? false : true);

				//    測定時間指定
				calcTime = (int)AS60Config.Instance().ReportConfig.Auto2CalcTime;
				// By this point the Auto1 radio state is final: the 500-second flag is applied
				// after the specified flag, so it wins when both are ON.
				this.trackBarAuto2CalcTime.Value = calcTime;

				//    指定演算
				this.radioButtonAuto2SpecifiedCalc.Checked = ((Valid)AS60Config.Instance().ReportConfig.Auto2SpecifiedCalc == Valid.OFF ? false : true);

				// As with Auto1, the whole-measurement flag is applied last, so it wins over the
				// specified flag when both are ON.
				specifiedCalcHour = AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime / CommonDef.MinsPerHour;
				specifiedCalcMinute = AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcTime % CommonDef.MinsPerHour;
				specifiedCalcSec = AS60Config.Instance().ReportConfig.Auto2SpecifiedCalcSecond;
				this.textBoxAuto2Hour.Text = specifiedCalcHour.ToString();
				this.textBoxAuto2Minute.Text = specifiedCalcMinute.ToString();
				this.textBoxAuto2Sec.Text = specifiedCalcSec.ToString();

				//    測定全時間
				this.radioButtonAuto2MeasTime.Checked = ((Valid)AS60Config.Instance().ReportConfig.Auto2MeasTime == Valid.OFF ? false : true);
			}
			catch
			{
				// 設定値は保存されていないので、デフォルト値とする
			}

		}

		/// <summary>
		/// This handler and the Auto1 specified-interval handler both write
		/// panelAuto1CalcTime.Enabled, so the one that fires last decides the panel state.
		/// </summary>
		private void radioButtonAuto1500s_CheckedChanged( object sender, EventArgs e )
		{
			if( this.radioButtonAuto1500s.Checked )
			{
				this.panelAuto1CalcTime.Enabled = false;
			}
			else
			{
				this.panelAuto1CalcTime.Enabled = true;
			}
		}



	}
}
