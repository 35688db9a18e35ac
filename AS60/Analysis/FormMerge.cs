/*
 * Lets the user pick two original (non-copy) measurement datasets in the project and merge them
 * into one. Load fills the first list with originals of the supported machine types. Choosing one
 * there refills the second list with only the partners that pass a type-specific check:
 * CheckMergeItem, CheckMergeItemVM55_57 or CheckMergeItemNL43. OK puts the two project indices in
 * order and asks before deleting any copies of either item. It then removes those copies while
 * tracking where the two items move, and calls MergeCheck and Merge on the project given to the
 * constructor, which is the state the handlers share.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

#endregion

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// マージ画面
    /// </summary>
    public partial class FormMerge : Form
    {
        /// <summary>
        /// プロジェクト
        /// </summary>
        private AS60ConversionProject _AS60Project;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="project">プロジェクト</param>
        public FormMerge(AS60ConversionProject project)
        {
            // Controls are created first. The project is only read later, from the Load and
            // selection handlers, so it has to be set before the form is shown.
            InitializeComponent();

            _AS60Project = project;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントデータ</param>
        private void FormMerge_Load(
			object sender,
			EventArgs e
            )
        {
            // Walks every project entry by index. The index itself becomes the item key, so later
            // handlers can index _AS60Project directly with it.
            for (int i = 0; i < _AS60Project.Count; i++)
            {
                // A CopyIndex of -1 marks an entry that is not a copy of another; copies are never
                // offered as merge sources.
                if (_AS60Project[i].CopyIndex == -1)
                {
                    // Only NL42 series, NL43 series, VM55 and VM57 data are listed. Entries of any
                    // other machine type are left out of the first list.
                    if (Common.IsNL42Series(_AS60Project[i].Data.InformationData.MachineName) || 
                        Common.IsNL43Series(_AS60Project[i].Data.InformationData.MachineName) || 
                        _AS60Project[i].Data.InformationData.MachineName == MachineType.VM55 ||
                        _AS60Project[i].Data.InformationData.MachineName == MachineType.VM57)
                    {
                        // The display text comes from the graph index, so the entry at index 2 is
                        // listed under the graph name for index 2 while its key stays 2.
                        KeyValuePairValueString item = new KeyValuePairValueString(i, StringAdapterAnalysis.GraphIndexToGraphName(i));
                        comboBoxMerge1.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the second list each time the first selection changes, so it only holds
        /// partners that passed the check against the current first choice.
        /// </summary>
        private void comboBoxMerge1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected. Returning here leaves the second list as
            // it was.
            if (comboBoxMerge1.SelectedIndex < 0)
            {
                return;
            }

            // Cleared before refilling so that candidates valid for an earlier first choice don't
            // linger. Any earlier second selection is lost with them.
            comboBoxMerge2.Items.Clear();

            KeyValuePairValueString mergeItem1 = (KeyValuePairValueString)comboBoxMerge1.Items[comboBoxMerge1.SelectedIndex];

            // The first item's machine type picks which compatibility rule applies below.
            MachineType mergeMachine1Type = _AS60Project[mergeItem1.Key].Data.InformationData.MachineName;

            for (int i = 0; i < _AS60Project.Count; i++)
            {
                // Candidates are other originals only. The item chosen first is skipped, so it
                // can't be paired with itself and the two keys never match.
                if (_AS60Project[i].CopyIndex == -1 && i != mergeItem1.Key)
                {
                    MachineType mergeMachine2Type = _AS60Project[i].Data.InformationData.MachineName;

                    // Stays false unless one of the branches below approves the pair, so mixed
                    // pairs such as VM55 with VM57, or VM55 with an NL43 series entry, are never
                    // listed.
                    bool mergeOk = false;
                    if (mergeMachine1Type == MachineType.VM55)
                    {
                        // VM55 pairs only with VM55, and VM57 only with VM57, but both use the
                        // same checker.
                        if (mergeMachine2Type == MachineType.VM55)
                        {
                            mergeOk = CheckMergeItemVM55_57(_AS60Project[mergeItem1.Key], _AS60Project[i]);
                        }
                    }
                    else if (mergeMachine1Type == MachineType.VM57)
                    {
                        if (mergeMachine2Type == MachineType.VM57)
                        {
                            mergeOk = CheckMergeItemVM55_57(_AS60Project[mergeItem1.Key], _AS60Project[i]);
                        }
                    }
                    else if (Common.IsNL43Series(mergeMachine1Type))
                    {
                        // For an NL43 series first item, the candidate must also be NL43 series.
                        // CheckMergeItemNL43 then further requires the same machine name.
                        if (Common.IsNL43Series(mergeMachine2Type))
                        {
                            mergeOk = CheckMergeItemNL43(_AS60Project[mergeItem1.Key], _AS60Project[i]);
                        }
                    }
                    else if (Common.IsNL42Series(mergeMachine2Type))
                    {
                        // This branch is reached for any first item outside VM55, VM57 and the
                        // NL43 series, and it tests the candidate's type. A candidate of the NL42
                        // series goes to CheckMergeItem; any other type leaves mergeOk false.
                        mergeOk = CheckMergeItem(_AS60Project[mergeItem1.Key], _AS60Project[i]);
                    }
                    if (mergeOk == true)
                    {
                        // Built the same way as the first list, with the project index as key.
                        KeyValuePairValueString item = new KeyValuePairValueString(i, StringAdapterAnalysis.GraphIndexToGraphName(i));
                        comboBoxMerge2.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// ボタン[OK]クリック
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントデータ</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both lists must have a selection. Otherwise a warning is shown and the dialog stays
            // open, because returning here skips setting DialogResult.
            if (comboBoxMerge1.SelectedIndex < 0 || comboBoxMerge2.SelectedIndex < 0)
            {
                MessageBox.Show(Properties.Resources.FormMerge_SelectErrMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                int mergeIndex1, mergeIndex2;
                KeyValuePairValueString mergeItem1 = (KeyValuePairValueString)comboBoxMerge1.Items[comboBoxMerge1.SelectedIndex];
                KeyValuePairValueString mergeItem2 = (KeyValuePairValueString)comboBoxMerge2.Items[comboBoxMerge2.SelectedIndex];

                // Orders the keys so mergeIndex1 is always the lower project index. For keys 3 and
                // 1 this gives mergeIndex1 = 1 and mergeIndex2 = 3.
                if (mergeItem1.Key < mergeItem2.Key)
                {
                    mergeIndex1 = mergeItem1.Key;
                    mergeIndex2 = mergeItem2.Key;
                }
                else
                {
                    mergeIndex2 = mergeItem1.Key;
                    mergeIndex1 = mergeItem2.Key;
                }

                // References to both items are kept so their new positions can be found after
                // copies are deleted and later entries shift down.
                AS60ConversionProjectItem chgItem1 = _AS60Project[mergeIndex1];
                AS60ConversionProjectItem chgItem2 = _AS60Project[mergeIndex2];

                // Checks whether either item has copies and asks about deleting them at most once,
                // since the loop ends at the first match. If the user declines, the handler
                // returns with nothing changed and the dialog still open.
                for(int i = 0; i < _AS60Project.Count; i++)
                {
                    if (_AS60Project[i].CopyIndex == mergeIndex1 || _AS60Project[i].CopyIndex == mergeIndex2)
                    {
                        if (MessageBox.Show(Properties.Resources.FormMerge_DeleteCopy, CommonResource.InformationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                            != DialogResult.OK)
                        {
                            return;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                try
                {
                    // The form is disabled while the project is being changed, so its buttons
                    // can't be used again. The finally block re-enables it even when an exception
                    // leaves this block.
                    this.Enabled = false;

                    try
                    {
                        // MergeCheck runs before any copy is deleted. An exception thrown by it
                        // skips the deletions and Merge below.
                        _AS60Project.MergeCheck(mergeIndex1, mergeIndex2);

					    // There is no increment in the loop header. After Delete(i), the next
					    // entry shifts into position i and is tested on the next pass; i only
					    // advances past entries that are kept.
					    for (int i = 0; i < _AS60Project.Count; )
					    {
                            if (_AS60Project[i].CopyIndex == mergeIndex1 || _AS60Project[i].CopyIndex == mergeIndex2)
                            {
                                // Deleting an entry moves every later entry down by one, so the
                                // two merge indices may now be stale.
                                _AS60Project.Delete(i);
                                // Re-finds both items by comparing each entry with Equals against
                                // the saved ones. Example: with entries 0 to 3, a copy of entry 1
                                // at index 2, and a merge of 1 and 3, deleting index 2 moves the
                                // second item down. mergeIndex2 changes from 3 to 2 while
                                // mergeIndex1 stays 1.
                                for (int j = 0; j < _AS60Project.Count; j++)
                                {
                                    if (_AS60Project[j].Equals(chgItem1))
                                    {
                                        mergeIndex1 = j;
                                    }
                                    if (_AS60Project[j].Equals(chgItem2))
                                    {
                                        mergeIndex2 = j;
                                    }
                                }
                            }
                            else
                            {
                                i++;
                            }
					    }

                        // Merge receives the updated indices, lower first, after every copy of
                        // either item is gone.
                        _AS60Project.Merge(mergeIndex1, mergeIndex2);
                    }
                    finally
                    {
                        // Runs whether or not the work above threw, bringing the dialog back to
                        // the front and redrawing it.
                        this.Enabled = true;
                        this.Activate();
                        this.Refresh();
                    }
                }
                catch(MergeDataException err)
                {
                    // Only the LengthError case shows a message. For any other MergeError value,
                    // nothing is shown.
                    MergeError mergeError = err.MergeException;
                    if (mergeError == MergeError.LengthError)
                    {
                        MessageBox.Show(Properties.Resources.FormMerge_LengthError, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            // Reached after a successful merge and also after a caught MergeDataException, so the
            // dialog closes with OK in both cases. Exceptions of other types are not caught here
            // and skip this line.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ボタン[キャンセル]クリック
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントデータ</param>
        private void buttonCencel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog. The project
            // is not touched on this path.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// マージチェック
        /// </summary>
        /// <param name="sourceItem">マージ元データ</param>
        /// <param name="destItem">マージ先データ</param>
        /// <returns>マージチェック結果</returns>
        private bool CheckMergeItem(AS60ConversionProjectItem sourceItem, AS60ConversionProjectItem destItem)
        {
            // Starts false and becomes true only when the cycle or time setting matches. The later
            // checks can still turn the answer to false, but never to true.
            bool retVal = false;

            // A pair is never mergeable when either side has a positive GetIntervalTime.
            if(sourceItem.Data.InformationData.GetIntervalTime > 0)
            {
                return false;
            }
            if (destItem.Data.InformationData.GetIntervalTime > 0)
            {
                return false;
            }

            // AttributeFreq must match on both sides. When it is "A" or "C" the machine names may
            // differ; for any other value, MachineName must also be equal.
            if (sourceItem.Data.InformationData.AttributeFreq == destItem.Data.InformationData.AttributeFreq)
            {
                if (sourceItem.Data.InformationData.AttributeFreq == "A" ||
                    sourceItem.Data.InformationData.AttributeFreq == "C" ||
                    sourceItem.Data.InformationData.MachineName == destItem.Data.InformationData.MachineName)
                {
                    // MeasurementMode, AttributeTime, HighPassMode and IntervalTime must all be
                    // equal, or the method returns the initial false.
                    if (sourceItem.Data.InformationData.MeasurementMode == destItem.Data.InformationData.MeasurementMode &&
                        sourceItem.Data.InformationData.AttributeTime == destItem.Data.InformationData.AttributeTime &&
                        sourceItem.Data.InformationData.HighPassMode == destItem.Data.InformationData.HighPassMode &&
                        sourceItem.Data.InformationData.IntervalTime == destItem.Data.InformationData.IntervalTime)
                    {
                        // In Lp mode the sampling cycles are compared; in every other mode
                        // TimeSetting is compared instead.
                        if (sourceItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                        {
                            if (sourceItem.Data.InformationData.SamplingCycle == destItem.Data.InformationData.SamplingCycle)
                            {
                                retVal = true;
                            }
                        }
                        else
                        {
                            if (sourceItem.Data.InformationData.TimeSetting == destItem.Data.InformationData.TimeSetting)
                            {
                                retVal = true;
                            }
                        }

                        // Both sides must hold the same data items in the same order: equal counts
                        // and an equal Index at each position. Lists holding the same indices in a
                        // different order are rejected.
                        if (sourceItem.Data.InformationData.DataItem.Count != destItem.Data.InformationData.DataItem.Count)
                        {
                            return false;
                        }
                        else
                        {
                            for (int i = 0; i < sourceItem.Data.InformationData.DataItem.Count; i++)
                            {
                                if (sourceItem.Data.InformationData.DataItem[i].Index != destItem.Data.InformationData.DataItem[i].Index)
                                {
                                    return false;
                                }
                            }

                            // The three range checks reject identical ranges, a source range
                            // inside the destination, and a destination range inside the source.
                            // With a source of 10–20, destinations of 10–20, 5–25 and 12–18 are
                            // all rejected. A destination of 15–30 (overlapping) or 30–40
                            // (separate) passes and leaves retVal as the result.
                            if (sourceItem.Data.InformationData.StartDate == destItem.Data.InformationData.StartDate &&
                                sourceItem.Data.InformationData.EndDate == destItem.Data.InformationData.EndDate)
                            {
                                return false;
                            }

                            if (sourceItem.Data.InformationData.StartDate >= destItem.Data.InformationData.StartDate &&
                                sourceItem.Data.InformationData.EndDate <= destItem.Data.InformationData.EndDate)
                            {
                                return false;
                            }

                            if (sourceItem.Data.InformationData.StartDate <= destItem.Data.InformationData.StartDate &&
                                sourceItem.Data.InformationData.EndDate >= destItem.Data.InformationData.EndDate)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Compatibility check for VM55 and VM57 pairs. It keeps the same rejection rules as
        /// CheckMergeItem for GetIntervalTime, data items and time ranges, but only MeasurementMode
        /// and VMChannel have to match before the cycle or time setting decides.
        /// </summary>
        private bool CheckMergeItemVM55_57(AS60ConversionProjectItem sourceItem, AS60ConversionProjectItem destItem)
        {
            bool retVal = false;

            if (sourceItem.Data.InformationData.GetIntervalTime > 0)
            {
                return false;
            }
            if (destItem.Data.InformationData.GetIntervalTime > 0)
            {
                return false;
            }

            // When the mode or VMChannel differs, none of the inner checks run and the initial
            // false is returned.
            if (sourceItem.Data.InformationData.MeasurementMode == destItem.Data.InformationData.MeasurementMode &&
                sourceItem.Data.InformationData.VMChannel == destItem.Data.InformationData.VMChannel)
            {
                if (sourceItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    if (sourceItem.Data.InformationData.SamplingCycle == destItem.Data.InformationData.SamplingCycle)
                    {
                        retVal = true;
                    }
                }
                else
                {
                    if (sourceItem.Data.InformationData.TimeSetting == destItem.Data.InformationData.TimeSetting)
                    {
                        retVal = true;
                    }
                }

                // As in CheckMergeItem, the data item and range checks here can only reject.
                // Passing them does not override a false from the cycle or time comparison.
                if (sourceItem.Data.InformationData.DataItem.Count != destItem.Data.InformationData.DataItem.Count)
                {
                    return false;
                }
                else
                {
                    for (int i = 0; i < sourceItem.Data.InformationData.DataItem.Count; i++)
                    {
                        if (sourceItem.Data.InformationData.DataItem[i].Index != destItem.Data.InformationData.DataItem[i].Index)
                        {
                            return false;
                        }
                    }

                    if (sourceItem.Data.InformationData.StartDate == destItem.Data.InformationData.StartDate &&
                        sourceItem.Data.InformationData.EndDate == destItem.Data.InformationData.EndDate)
                    {
                        return false;
                    }

                    if (sourceItem.Data.InformationData.StartDate >= destItem.Data.InformationData.StartDate &&
                        sourceItem.Data.InformationData.EndDate <= destItem.Data.InformationData.EndDate)
                    {
                        return false;
                    }

                    if (sourceItem.Data.InformationData.StartDate <= destItem.Data.InformationData.StartDate &&
                        sourceItem.Data.InformationData.EndDate >= destItem.Data.InformationData.EndDate)
                    {
                        return false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// NL43 series check written as a chain of early returns. Any differing field rejects the
        /// pair, and true is returned only when every field, the data items and the range test all
        /// pass.
        /// </summary>
        private bool CheckMergeItemNL43(AS60ConversionProjectItem sourceItem, AS60ConversionProjectItem destItem)
        {
            if (sourceItem.Data.InformationData.GetIntervalTime > 0)
            {
                return false;
            }
            if (destItem.Data.InformationData.GetIntervalTime > 0)
            {
                return false;
            }
            // Different NL43 series models are never merged, even though the caller only checks
            // that both are in the series.
            if (sourceItem.Data.InformationData.MachineName != destItem.Data.InformationData.MachineName)
            {
                return false;
            }
            // AttributeMainChannel, the three sub channel attributes, and the matching
            // AttributeFreq and AttributeTime values for the main and all three sub channels must
            // all be equal.
            if (sourceItem.Data.InformationData.AttributeMainChannel != destItem.Data.InformationData.AttributeMainChannel)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeSubChannel1 != destItem.Data.InformationData.AttributeSubChannel1)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeSubChannel2 != destItem.Data.InformationData.AttributeSubChannel2)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeSubChannel3 != destItem.Data.InformationData.AttributeSubChannel3)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeFreqMain != destItem.Data.InformationData.AttributeFreqMain)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeFreqSub1 != destItem.Data.InformationData.AttributeFreqSub1)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeFreqSub2 != destItem.Data.InformationData.AttributeFreqSub2)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeFreqSub3 != destItem.Data.InformationData.AttributeFreqSub3)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeTimeMain != destItem.Data.InformationData.AttributeTimeMain)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeTimeSub1 != destItem.Data.InformationData.AttributeTimeSub1)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeTimeSub2 != destItem.Data.InformationData.AttributeTimeSub2)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.AttributeTimeSub3 != destItem.Data.InformationData.AttributeTimeSub3)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.MeasurementMode != destItem.Data.InformationData.MeasurementMode)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.IntervalTime != destItem.Data.InformationData.IntervalTime)
            {
                return false;
            }
            // As in the other checks, Lp mode compares SamplingCycle and other modes compare
            // TimeSetting, but here a mismatch returns false at once.
            if (sourceItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
            {
                if (sourceItem.Data.InformationData.SamplingCycle != destItem.Data.InformationData.SamplingCycle)
                {
                    return false;
                }
            }
            else
            {
                if (sourceItem.Data.InformationData.TimeSetting != destItem.Data.InformationData.TimeSetting)
                {
                    return false;
                }
            }
            // MovingLeqInterval is compared only in this check, not for NL42 series or VM data.
            if (sourceItem.Data.InformationData.MovingLeqInterval != destItem.Data.InformationData.MovingLeqInterval)
            {
                return false;
            }
            if (sourceItem.Data.InformationData.DataItem.Count != destItem.Data.InformationData.DataItem.Count)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < sourceItem.Data.InformationData.DataItem.Count; i++)
                {
                    if (sourceItem.Data.InformationData.DataItem[i].Index != destItem.Data.InformationData.DataItem[i].Index)
                    {
                        return false;
                    }
                }

                // Same range rule as CheckMergeItem: identical or nested ranges are rejected,
                // while overlapping or separate ones are accepted.
                if (sourceItem.Data.InformationData.StartDate == destItem.Data.InformationData.StartDate &&
                    sourceItem.Data.InformationData.EndDate == destItem.Data.InformationData.EndDate)
                {
                    return false;
                }

                if (sourceItem.Data.InformationData.StartDate >= destItem.Data.InformationData.StartDate &&
                    sourceItem.Data.InformationData.EndDate <= destItem.Data.InformationData.EndDate)
                {
                    return false;
                }

                if (sourceItem.Data.InformationData.StartDate <= destItem.Data.InformationData.StartDate &&
                    sourceItem.Data.InformationData.EndDate >= destItem.Data.InformationData.EndDate)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
