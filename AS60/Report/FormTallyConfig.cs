/*
 * Dialog that edits the report tally settings held in the AS60Config singleton: up to four base
 * time zones given as hours 0–23, a tally start hour, weekdays to exclude and an optional excluded
 * hour range. On load, Init disables every optional input. LoadData then copies the stored values
 * in, and checkbox changes enable or disable the matching inputs through ChangeTimeZone and
 * ChangeInvalidTime. OK runs the Check methods in order; each throws FormConfig.RangeError at the
 * first bad input, which keeps the dialog open. CheckBaseTime also fills _TimeZoneList, which the
 * ordering check reads. Only when every check passes and any start-hour warning is accepted does
 * SaveData write the values back and persist them to XML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.Analysis;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// 集計設定ダイアログクラス
    /// </summary>
    public partial class FormTallyConfig : FormConfig
    {
        /// <summary>時間帯NumericUpDown保持 リスト</summary>
        private Dictionary<int, NumericUpDown> _TimeZoneList = new Dictionary<int, NumericUpDown>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormTallyConfig()
        {
            InitializeComponent();
        }


        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FormTallyConfig_Load(object sender, EventArgs e)
        {
            // Init must run before LoadData. Init disables all optional inputs, and LoadData's
            // Checked assignments then re-enable only the ones stored as ON, through the
            // CheckedChanged handlers.
            Init();
            LoadData();
        }

        /// <summary>
        /// 時間帯2チェックボックス「チェック」変更時処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void checkBoxTimeZone2_CheckedChanged(object sender, EventArgs e)
        {
            // Checking zone 2 enables its hour input and label, and unchecking disables them.
            // Disabled inputs keep their values, and SaveData still writes those values.
            if (this.checkBoxTimeZone2.Checked)
            {
                this.ChangeTimeZone(this.numericUpDownTimeZone2, this.labelTime2, true);
            }
            else
            {
                this.ChangeTimeZone(this.numericUpDownTimeZone2, this.labelTime2, false);
            }
        }

        /// <summary>
        /// 時間帯3チェックボックス「チェック」変更時処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void checkBoxTimeZone3_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as zone 2. The rule that zone 3 needs zone 2 is not enforced here;
            // CheckBaseTime enforces it only when OK is pressed.
            if (this.checkBoxTimeZone3.Checked)
            {
                this.ChangeTimeZone(this.numericUpDownTimeZone3, this.labelTime3, true);
            }
            else
            {
                this.ChangeTimeZone(this.numericUpDownTimeZone3, this.labelTime3, false);
            }
        }

        /// <summary>
        /// 時間帯4チェックボックス「チェック」変更時処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void checkBoxTimeZone4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxTimeZone4.Checked)
            {
                this.ChangeTimeZone(this.numericUpDownTimeZone4, this.labelTime4, true);
            }
            else
            {
                this.ChangeTimeZone(this.numericUpDownTimeZone4, this.labelTime4, false);
            }
        }

        /// <summary>
        /// 無効帯チェックボックス「チェック」変更時処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void checkBoxInvalidTime_CheckedChanged(object sender, EventArgs e)
        {
            // ChangeInvalidTime also assigns this checkbox's Checked, but to the value it already
            // has, so this handler is not entered again.
            if (this.checkBoxInvalidTime.Checked)
            {
                this.ChangeInvalidTime(true);
            }
            else
            {
                this.ChangeInvalidTime(false);
            }
        }

        /// <summary>
        /// OKボタン クリック処理
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Order matters. CheckBaseTime rebuilds _TimeZoneList before its own ordering
                // check, and the first RangeError stops the checks that follow.
                CheckBaseTime();
                CheckStartTime();
                CheckInvalidTime();
            }
            catch (FormConfig.RangeError)
            {
                // No DialogResult is set, so the form stays open and the user can correct the
                // input.
                return;
            }

            // Zone 1 normally follows the tally start hour through
            // numericUpDownTallyStarTime_ValueChanged. ValueChanged does not fire when LoadData
            // assigns a value the control already holds, so the two can differ after loading. If
            // they differ, the user must answer Yes before the settings are saved.
            if (numericUpDownTimeZone1.Value != numericUpDownTallyStarTime.Value)
            {
                DialogResult res = MessageBox.Show(Drameza.ELVERIX.AS60.Report.Properties.Resources.StartTimeCautionMessage, CommonResource.InformationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (res != DialogResult.Yes)
                {
                    return;
                }
            }
            SaveData();
            // The OK button has no DialogResult set in the designer, so this assignment is what
            // closes the dialog, and it happens only after SaveData returns.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancelボタン クリック処理
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void Init()
        {
            // Assigning false to a box that is already unchecked raises no CheckedChanged. Each
            // ChangeTimeZone call is therefore made explicitly, so that the input starts disabled.
            checkBoxTimeZone2.Checked = false;
            ChangeTimeZone(numericUpDownTimeZone2, labelTime2, false);

            checkBoxTimeZone3.Checked = false;
            ChangeTimeZone(numericUpDownTimeZone3, labelTime3, false);

            checkBoxTimeZone4.Checked = false;
            ChangeTimeZone(numericUpDownTimeZone4, labelTime4, false);

            checkBoxInvalidTime.Checked = false;
            // Disables the start and end hour inputs and their labels in the same way.
            ChangeInvalidTime(false);
        }

        /// <summary>
        /// 時間帯を有効/無効にする
        /// </summary>
        /// <param name="numericUpDown">時間帯NumericUpDown</param>
        /// <param name="label">時間帯Label</param>
        /// <param name="enable">有効/無効</param>
        private void ChangeTimeZone(NumericUpDown numericUpDown, Label label, bool enable)
        {
            numericUpDown.Enabled = enable;
            label.Enabled = enable;
        }

        /// <summary>
        /// 無効帯 有効/無効を行う
        /// </summary>
        /// <param name="enable">有効/無効</param>
        private void ChangeInvalidTime(bool enable)
        {
            // Setting Checked keeps the checkbox in step when this is called from Init. When it is
            // called from the checkbox's own handler, the value is unchanged and no further event
            // is raised.
            checkBoxInvalidTime.Checked = enable;
            numericUpDownInvalidTimeStart.Enabled = enable;
            labelInvalidTimeStart.Enabled = enable;
            numericUpDownInvalidTimeEnd.Enabled = enable;
            labelInvalidTimeEnd.Enabled = enable;
        }

        #region データチェック
        /// <summary>
        /// 基準時間帯チェック
        /// </summary>
        private void CheckBaseTime()
        {
            // Cleared on every OK press so that zones unchecked since the last attempt do not
            // remain. The keys are zone indexes 0–3.
            this._TimeZoneList.Clear();

            // 時間帯1は常に時間がある
            _TimeZoneList.Add(0, numericUpDownTimeZone1);
            // 範囲チェック
            CheckBaseTimeZone(this.numericUpDownTimeZone1);

            // 指定されていれば範囲チェック
            if (checkBoxTimeZone2.Checked)
            {
                //　範囲チェック
                CheckBaseTimeZone(this.numericUpDownTimeZone2);
                // Keys are added in zone order. Once the front-to-back test below passes, the keys
                // are exactly 0 to Count-1, and the ordering loop can index them by i-1 and i.
                _TimeZoneList.Add(1, numericUpDownTimeZone2);
            }
            if (checkBoxTimeZone3.Checked)
            {
                // 範囲チェック
                CheckBaseTimeZone(this.numericUpDownTimeZone3);
                _TimeZoneList.Add(2, numericUpDownTimeZone3);
            }
            if (checkBoxTimeZone4.Checked)
            {
                // 範囲チェック
                CheckBaseTimeZone(this.numericUpDownTimeZone4);
                _TimeZoneList.Add(3, numericUpDownTimeZone4);
            }
            // Optional zones must be used from the front. Zone 3 or 4 without zone 2 is rejected,
            // and so is zone 4 without zone 3. For example, zones 1, 2 and 4 checked passes this
            // test but fails the one below.
            if ((!checkBoxTimeZone2.Checked && checkBoxTimeZone3.Checked) ||
                (!checkBoxTimeZone2.Checked && checkBoxTimeZone4.Checked))
            {
                throw new RangeError(Properties.Resources.BaseTimeZoneSelectError, CommonResource.ErrorTitle, null);
            }
            else
            {
                if (!checkBoxTimeZone3.Checked && checkBoxTimeZone4.Checked)
                {
                    throw new RangeError(Properties.Resources.BaseTimeZoneSelectError, CommonResource.ErrorTitle, null);
                }
            }
            // 大小チェック
            CheckBaseTimeZone();
        }

        /// <summary>
        /// 集計開始時刻チェック
        /// </summary>
        private void CheckStartTime()
        {
            // 範囲チェック
            if (this.numericUpDownTallyStarTime.Value > DateTime.MinValue.Hour &&
                this.numericUpDownTallyStarTime.Value < DateTime.MinValue.Hour)
            {
                throw new RangeError(Properties.Resources.CalcStartTimeError, CommonResource.ErrorTitle, this.numericUpDownTallyStarTime);
            }
        }

        /// <summary>
        /// 無効時間帯チェック
        /// </summary>
        private void CheckInvalidTime()
        {
            // The start and end hours are validated only while the invalid-time checkbox is
            // ticked. Otherwise they are saved without any check.
            if (checkBoxInvalidTime.Checked)
            {
                // 範囲チェック
                if (this.numericUpDownInvalidTimeStart.Value > DateTime.MaxValue.Hour &&
                    this.numericUpDownInvalidTimeStart.Value < DateTime.MinValue.Hour)
                {
                    throw new RangeError(Properties.Resources.InvalidTimeRangeError, CommonResource.ErrorTitle, this.numericUpDownInvalidTimeStart);
                }
                // 範囲チェック
                if (this.numericUpDownInvalidTimeEnd.Value > DateTime.MaxValue.Hour &&
                    this.numericUpDownInvalidTimeEnd.Value < DateTime.MinValue.Hour)
                {
                    throw new RangeError(Properties.Resources.InvalidTimeRangeError, CommonResource.ErrorTitle, this.numericUpDownInvalidTimeEnd);
                }
                // 開始/終了にて同じ値は許可しない
                if (this.numericUpDownInvalidTimeStart.Value == this.numericUpDownInvalidTimeEnd.Value)
                {
                    // Equal start and end hours are rejected, and the end input is passed with the
                    // error.
                    throw new RangeError(Properties.Resources.InvalidTimeRangeError, CommonResource.ErrorTitle, this.numericUpDownInvalidTimeEnd);
                }
            }
        }
        #endregion データチェック

        #region データ読込
        /// <summary>
        /// データ読込
        /// </summary>
        private void LoadData()
        {
            // Every value is read from the AS60Config singleton. An exception from any assignment
            // ends loading at that point, for example a stored hour outside a NumericUpDown's 0–23
            // range. The controls not yet reached stay as Init left them.
            try
            {
                //基準時間帯
                numericUpDownTimeZone1.Value = AS60Config.Instance().ReportConfig.TimeZoneTime[0];
                // Any value other than Valid.OFF counts as enabled. Because Init has already
                // unchecked the box, setting true raises CheckedChanged and enables the zone's
                // input.
                checkBoxTimeZone2.Checked = (AS60Config.Instance().ReportConfig.TimeZoneValid[1] == Valid.OFF) ? false : true;
                numericUpDownTimeZone2.Value = AS60Config.Instance().ReportConfig.TimeZoneTime[1];
                checkBoxTimeZone3.Checked = (AS60Config.Instance().ReportConfig.TimeZoneValid[2] == Valid.OFF) ? false : true;
                numericUpDownTimeZone3.Value = AS60Config.Instance().ReportConfig.TimeZoneTime[2];
                checkBoxTimeZone4.Checked = (AS60Config.Instance().ReportConfig.TimeZoneValid[3] == Valid.OFF) ? false : true;
                numericUpDownTimeZone4.Value = AS60Config.Instance().ReportConfig.TimeZoneTime[3];

                //集計開始時刻
                numericUpDownTallyStarTime.Value = AS60Config.Instance().ReportConfig.CalcStartTime;

                //無効曜日
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Sunday) == InValidWeek.Sunday)
                {
                    // Here list index 0 is mapped to Sunday through index 6 to Saturday, and
                    // SaveData must use the same index order. A flag that is not set leaves its
                    // item as it already is.
                    checkedListBoxInvalidWeek.SetItemChecked(0, true);
                }
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Monday) == InValidWeek.Monday)
                {
                    checkedListBoxInvalidWeek.SetItemChecked(1, true);
                }
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Tuesday) == InValidWeek.Tuesday)
                {
                    checkedListBoxInvalidWeek.SetItemChecked(2, true);
                }
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Wednesday) == InValidWeek.Wednesday)
                {
                    checkedListBoxInvalidWeek.SetItemChecked(3, true);
                }
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Thursday) == InValidWeek.Thursday)
                {
                    checkedListBoxInvalidWeek.SetItemChecked(4, true);
                }
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Friday) == InValidWeek.Friday)
                {
                    checkedListBoxInvalidWeek.SetItemChecked(5, true);
                }
                if ((AS60Config.Instance().ReportConfig.InValidWeek & InValidWeek.Saturday) == InValidWeek.Saturday)
                {
                    checkedListBoxInvalidWeek.SetItemChecked(6, true);
                }

                //無効時間帯
                checkBoxInvalidTime.Checked = (AS60Config.Instance().ReportConfig.InValidTimeZone == Valid.OFF) ? false : true;
                numericUpDownInvalidTimeStart.Value = AS60Config.Instance().ReportConfig.InValidTZStartTime;
                numericUpDownInvalidTimeEnd.Value = AS60Config.Instance().ReportConfig.InValidTZEndTime;
            }
            catch
            {
            }
        }
        #endregion データ読込

        #region データ保存
        /// <summary>
        /// データ保存
        /// </summary>
        private void SaveData()
        {
            //基準時間帯
            AS60Config.Instance().ReportConfig.TimeZoneValid[0] = Valid.ON;
            // Zone 1 is always stored as valid. The hours of unchecked zones are still written, so
            // their last values reappear when those zones are re-enabled.
            AS60Config.Instance().ReportConfig.TimeZoneTime[0] = (int)numericUpDownTimeZone1.Value;
            AS60Config.Instance().ReportConfig.TimeZoneValid[1] = (checkBoxTimeZone2.Checked) ? Valid.ON : Valid.OFF;
            AS60Config.Instance().ReportConfig.TimeZoneTime[1] = (int)numericUpDownTimeZone2.Value;
            AS60Config.Instance().ReportConfig.TimeZoneValid[2] = (checkBoxTimeZone3.Checked) ? Valid.ON : Valid.OFF;
            AS60Config.Instance().ReportConfig.TimeZoneTime[2] = (int)numericUpDownTimeZone3.Value;
            AS60Config.Instance().ReportConfig.TimeZoneValid[3] = (checkBoxTimeZone4.Checked) ? Valid.ON : Valid.OFF;
            AS60Config.Instance().ReportConfig.TimeZoneTime[3] = (int)numericUpDownTimeZone4.Value;

            //無効曜日
            InValidWeek worktimeweek = InValidWeek.Non;
            // Builds the weekday mask from scratch by ORing one value for each ticked item. List
            // item i takes IntInValidWeek[i + 1], so that table is read one position past the list
            // index. If no item is ticked, the mask stays InValidWeek.Non.
            for (int i = 0; i < checkedListBoxInvalidWeek.Items.Count; i++)
            {
                if (checkedListBoxInvalidWeek.GetItemChecked(i))
                {
                    worktimeweek = (InValidWeek)((int)worktimeweek | StringAdapter.IntInValidWeek[i + 1]);
                }
            }
            AS60Config.Instance().ReportConfig.InValidWeek = worktimeweek;

            //集計開始時刻
            AS60Config.Instance().ReportConfig.CalcStartTime = (int)numericUpDownTallyStarTime.Value;

            //無効時間帯
            AS60Config.Instance().ReportConfig.InValidTimeZone = (checkBoxInvalidTime.Checked) ? Valid.ON : Valid.OFF;
            // The start and end hours are stored even when the excluded range is switched off.
            AS60Config.Instance().ReportConfig.InValidTZStartTime = (int)numericUpDownInvalidTimeStart.Value;
            AS60Config.Instance().ReportConfig.InValidTZEndTime = (int)numericUpDownInvalidTimeEnd.Value;

            //集計設定ファイル保存
            AS60Config.Instance().SaveToXML();
        }
        #endregion データ保存

        /// <summary>
        /// 基準時間帯 範囲チェック
        /// </summary>
        /// <param name="numericUpDown">時間NumericUpDown</param>
        private void CheckBaseTimeZone(NumericUpDown numericUpDown)
        {
            // 範囲チェック
            if ((numericUpDown.Value > DateTime.MaxValue.Hour) ||
                (numericUpDown.Value < DateTime.MinValue.Hour))
            {
                // The accepted range runs from DateTime.MinValue.Hour to DateTime.MaxValue.Hour,
                // that is 0 to 23, the same as the Maximum of 23 set in the designer.
                throw new RangeError(Properties.Resources.BaseTimeZoneRangeError, CommonResource.ErrorTitle, numericUpDown);
            }

        }

        /// <summary>
        /// 基準時間帯 時間大小チェック
        /// </summary>
        private void CheckBaseTimeZone()
        {
            // Zone hours must rise from one zone to the next and may wrap past midnight only once;
            // after the wrap they must stay below zone 1. stmaxtime holds zone 1's hour, and
            // maxminflg becomes true at the first drop. Example with zones 8, 12, 20, 3: the drop
            // from 20 to 3 sets the flag, and 3 is below 8, so the zones pass. With zones 8, 20,
            // 5, 9: the flag is set at 5, then 9 is not below 8, so zone 4 is rejected.
            decimal stmaxtime = numericUpDownTimeZone1.Value;
            bool maxminflg = false;
            // ひとつ前の時間帯と大小チェック
            for (int i = 1; i < this._TimeZoneList.Count; i++)
            {
                // 前の時刻値と比較。同じ値、または一巡後に前＞後であれば、エラー
                if ((this._TimeZoneList[i - 1].Value == this._TimeZoneList[i].Value) ||
                    (maxminflg && (this._TimeZoneList[i - 1].Value > this._TimeZoneList[i].Value)))
                {
                    // Equal neighbours always fail. After a wrap, any further drop would mean
                    // passing midnight a second time, so it also fails.
                    throw new RangeError(Properties.Resources.BaseTimeZoneRangeError,
                                         CommonResource.ErrorTitle,
                                         this._TimeZoneList[i]);
                }
                // 大小が入れ替わったかどうか
                if (this._TimeZoneList[i - 1].Value > this._TimeZoneList[i].Value)
                {
                    maxminflg = true;
                }
                // 開始時刻と比較
                if (maxminflg && stmaxtime <= this._TimeZoneList[i].Value)
                {
                    // Fails once the wrapped hours reach or pass zone 1's hour. Otherwise zone 1's
                    // hour would be covered twice in one day.
                    throw new RangeError(Properties.Resources.BaseTimeZoneRangeError,
                                         CommonResource.ErrorTitle,
                                         this._TimeZoneList[i]);
                }
            }
        }

        /// <summary>
        /// 集計開始時刻ValueChanged
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void numericUpDownTallyStarTime_ValueChanged(object sender, EventArgs e)
        {
            // Zone 1 is read-only and has an increment of 0 in the designer. Apart from LoadData,
            // this mirror is the only way its hour changes, and it runs only when the tally start
            // value actually changes.
            this.numericUpDownTimeZone1.Value = this.numericUpDownTallyStarTime.Value;
        }
    }
}
