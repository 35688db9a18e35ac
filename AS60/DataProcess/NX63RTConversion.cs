/*
 * Builds the ordered list of data kinds for an NX63RT conversion, with each kind paired with a
 * channel or band tag. The pairs go into two caller-supplied parallel arrays, and the same pairs
 * are collected into a DisplayData that is then assigned to info.DataItem. GetLpDataKind chooses
 * kind collections from each of four channels' weighting and time strings, then appends band
 * entries. GetLeqDataKind walks CommonConst.DataDisplayList43RT and asks Common.GetDataKindIndex
 * for each enabled channel and for the band. Both keep a running index into the arrays, pick HPF
 * or plain band lists from one flag, and write the POA entry once before filtering it out of each
 * band list.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Reuses the NX43RT conversion and overrides only the two data-kind builders; machineType and
    /// every Kind_Lp__ and Kind_Leq_ collection used below are inherited, not declared here.
    /// </summary>
    public class NX63RTConversion : NX43RTConversion
    {
        /// <summary>
        /// Runs the base constructor first and then overwrites machineType, so whatever machineType
        /// value the base constructor leaves is replaced before any conversion method runs.
        /// </summary>
        public NX63RTConversion()
            : base()
        {
            // Both builders pass machineType to Common.hasLowFreq, so this value decides whether
            // the HPF band lists are used regardless of Band_Frequency.
            this.machineType = MachineType.NX63RT;
        }

        /// <summary>
        /// Fills value and valueAdd from index 0 as parallel arrays: value[k] is a data kind and
        /// valueAdd[k] is the channel or band tag it belongs to. Entries come first from each valid
        /// channel in Main, Sub1, Sub2, Sub3 order, then one POA band entry, then the per-band
        /// entries chosen by AnalysisMode. Slots past the last written index are left untouched.
        /// The arrays must already be large enough, since writing past the end throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected override void GetLpDataKind(AS60ConversionInformation info, DataKind[] value, DataAdditionKind[] valueAdd)
        {
            // Collects exactly the same pairs in the same order as the arrays, and is handed to
            // info.DataItem.Assign only after every entry is written.
            DisplayData kinds = new DisplayData();

            // Holds the band kind shared by all entries of one band; it is reassigned before each
            // band list is written.
            var dataL = DataKind.NoData;
            // Weighting string per channel. Position j lines up with captureTime[j] and adds[j],
            // so all three must keep the Main, Sub1, Sub2, Sub3 order.
            string[] magnification = new string[] { info.AttributeFreqMain, info.AttributeFreqSub1, info.AttributeFreqSub2, info.AttributeFreqSub3 };
            // Time-weighting string per channel, used as the inner switch key for the same
            // position j.
            string[] captureTime = new string[] { info.AttributeTimeMain, info.AttributeTimeSub1, info.AttributeTimeSub2, info.AttributeTimeSub3 };
            // Tag written into valueAdd for every kind taken from channel j; its Count of four
            // also bounds the channel loop.
            List<DataAdditionKind> adds = new List<DataAdditionKind> { DataAdditionKind.Main, DataAdditionKind.Sub1, DataAdditionKind.Sub2, DataAdditionKind.Sub3 };
            // Scratch list for one channel's kinds: cleared at the start of each pass and copied
            // into the arrays at the end of that pass.
            List<DataKind> mags = new List<DataKind>();
            // Shared write cursor for value and valueAdd. It only grows, and when the method ends
            // it equals the number of entries written.
            int index = 0;
            // True when the model has no low-frequency range or when Band_Frequency calls for
            // disabling it; it selects the HPF variant of every band list below. It is computed
            // once because neither input changes during the method.
            var isDisableLowerFrequency = (!Common.hasLowFreq(this.machineType) || Common.IsDisableLowerFrequency(info.Band_Frequency));

            // One pass per channel position; Common.IndexToSoundChannel maps the position to the
            // channel whose validity info reports.
            for (int j = 0; j < adds.Count; j++)
            {
                // Without this clear, kinds from an earlier channel would be written again under
                // the current channel's tag.
                mags.Clear();
                var selectSoundChannel = Common.IndexToSoundChannel(j);
                // A channel that is not valid adds nothing and does not move the cursor, so later
                // channels shift down to fill its place.
                if (info.IsSoundChannelValid(selectSoundChannel))
                {
                    // Matching is exact and case sensitive. A weighting string not listed here
                    // falls to the default, and the channel then adds no kinds even though it is
                    // valid.
                    switch (magnification[j])
                    {
                        case "A":
                            // Each weighting has the same six time cases; together with the
                            // measurement mode they pick one of the inherited Kind_ collections.
                            switch (captureTime[j])
                            {
                                case "F":
                                    // Lp mode takes the Kind_Lp__ collection, and every other
                                    // measurement mode takes the matching Kind_Leq_ collection,
                                    // because the test is only equality with Lp.
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        // Kinds are appended in the collection's own order, which
                                        // becomes the order of this channel's entries. For
                                        // example, if the chosen collection held three kinds and
                                        // Main is the first valid channel, they land at indices 0
                                        // to 2, all tagged Main.
                                        foreach (var kind in Kind_Lp__AF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_AF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__AS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_AS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                // Both spellings, with and without the space, select the same 10 s
                                // collections.
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__A10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_A10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__AI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_AI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                // Only the exact strings 10ms and 35ms are matched for these
                                // cases; no spaced spelling is accepted for them.
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__A10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_A10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__A35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_A35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                // An unrecognised time string leaves mags empty for this channel.
                                default:
                                    break;
                            }
                            break;
                        // C weighting follows the A layout case for case, choosing the Kind_
                        // collections with C in their names.
                        case "C":
                            switch (captureTime[j])
                            {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__CF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_CF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__CS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_CS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__C10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_C10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__CI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_CI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__C10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_C10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__C35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_C35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // All four Z spellings, with or without a filter suffix, share the same Z
                        // collections, so the filter choice does not change which kinds are
                        // listed.
                        case "Z":
                        case "Z(HPF)":
                        case "Z(LPF100Hz)":
                        case "Z(LPF500Hz)":
                            switch (captureTime[j])
                            {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__ZF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else 
                                    {
                                        foreach (var kind in Kind_Leq_ZF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__ZS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_ZS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__Z10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_Z10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__ZI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_ZI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__Z10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_Z10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__Z35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_Z35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                            
                        // G weighting mirrors the other blocks with the G collections.
                        case "G":
                            switch (captureTime[j])
                            {
                                case "F":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__GF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_GF)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "S":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__GS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_GS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "10 s":
                                case "10s":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__G10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_G10S)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "I":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__GI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_GI)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "10ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__G10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_G10MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                case "35ms":
                                    if (info.MeasurementMode == StoreMeasurementMode.Lp)
                                    {
                                        foreach (var kind in Kind_Lp__G35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    else
                                    {
                                        foreach (var kind in Kind_Leq_G35MS)
                                        {
                                            mags.Add(kind);
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Unrecognised weighting: nothing is added for this channel.
                        default:
                            break;
                    }

                    // Copies this channel's kinds into the shared arrays, tagging each with the
                    // channel's tag; when mags is empty the loop does nothing.
                    for (var i = 0; i < mags.Count; i++)
                    {
                        // value and valueAdd share the same index, so position k in one always
                        // describes position k in the other.
                        value[index] = mags[i];
                        valueAdd[index] = adds[j];
                        // kinds receives the same pair as the arrays, so the two views stay in
                        // step.
                        kinds.Add(mags[i], adds[j]);
                        index++;
                    }
                }
            }

            // The overall band entry is written even when no channel was valid, and in that case
            // it lands at index 0. Its kind comes from the string L followed by Band_Frequency and
            // Band_Time, converted by Common.StringToDataKind.
            value[index] = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
            valueAdd[index] = DataAdditionKind.POA;
            // Converts the same string a second time, which gives kinds the same kind written to
            // value just above.
            kinds.Add(Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time), DataAdditionKind.POA);
            index++;
            // AnalysisMode is compared with three exact strings. Any other value, including null,
            // adds no band entries beyond the POA one.
            if ("Octave" == info.AnalysisMode)
            {
                // Every band of this first band shares one data kind; only the tag in valueAdd
                // differs from entry to entry.
                dataL = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
                // The flag chooses between the HPF list and the plain list of the same family.
                if (isDisableLowerFrequency)
                {
                    // The POA entry was already written above, so if the list contains POA the
                    // filter keeps it from being written a second time.
                    foreach (var add in CommonConst.HPFOctave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
                else
                {
                    foreach (var add in CommonConst.Octave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
            
                // Only the exact string On enables the second band; any other value skips it.
                if ("On" == info.Additional_Band)
                {
                    // The second band keeps Band_Frequency but takes its time weighting from
                    // Band2_Time, and its tags come from the RT2 lists instead of RT1.
                    dataL = Common.StringToDataKind("L" + info.Band_Frequency + info.Band2_Time);
                    if (isDisableLowerFrequency)
                    {
                        foreach (var add in CommonConst.HPFOctave1_63ListRT2.Where(i => i != DataAdditionKind.POA))
                        {
                            value[index] = dataL;
                            valueAdd[index] = add;
                            kinds.Add(dataL, add);
                            index++;
                        }
                    }
                    else
                    {
                        foreach (var add in CommonConst.Octave1_63ListRT2.Where(i => i != DataAdditionKind.POA))
                        {
                            value[index] = dataL;
                            valueAdd[index] = add;
                            kinds.Add(dataL, add);
                            index++;
                        }
                    }
                }
            }
            else if ("1/3 Octave" == info.AnalysisMode)
            {
                // Same structure as the octave branch, with the Octave3_63 lists and their HPF
                // forms in place of the octave ones.
                dataL = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
                if (isDisableLowerFrequency)
                {
                    foreach (var add in CommonConst.HPFOctave3_63ListRT1.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
                else
                {
                    foreach (var add in CommonConst.Octave3_63ListRT1.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
                // As in the octave branch, the second band is added only when Additional_Band is
                // exactly On.
                if ("On" == info.Additional_Band)
                {
                    dataL = Common.StringToDataKind("L" + info.Band_Frequency + info.Band2_Time);
                    if (isDisableLowerFrequency)
                    {
                        foreach (var add in CommonConst.HPFOctave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                        {
                            value[index] = dataL;
                            valueAdd[index] = add;
                            kinds.Add(dataL, add);
                            index++;
                        }
                    }
                    else
                    {
                        foreach (var add in CommonConst.Octave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                        {
                            value[index] = dataL;
                            valueAdd[index] = add;
                            kinds.Add(dataL, add);
                            index++;
                        }
                    }
                }
            }
            else if ("Octave + 1/3 Octave" == info.AnalysisMode)
            {
                // Combined mode writes octave bands for the first band and 1/3-octave bands for
                // the second.
                dataL = Common.StringToDataKind("L" + info.Band_Frequency + info.Band_Time);
                if (isDisableLowerFrequency)
                {
                    foreach (var add in CommonConst.HPFOctave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
                else
                {
                    foreach (var add in CommonConst.Octave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }

                // Unlike the two single modes, this second band does not check Additional_Band and
                // is always written in combined mode.
                dataL = Common.StringToDataKind("L" + info.Band_Frequency + info.Band2_Time);
                if (isDisableLowerFrequency)
                {
                    // The RT2 lists are used here, matching the tag set of the second band in the
                    // other modes.
                    foreach (var add in CommonConst.HPFOctave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
                else
                {
                    foreach (var add in CommonConst.Octave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                    {
                        value[index] = dataL;
                        valueAdd[index] = add;
                        kinds.Add(dataL, add);
                        index++;
                    }
                }
            }

            // Hands the finished collection to info only after every entry is in place; the arrays
            // already hold the same pairs.
            info.DataItem.Assign(kinds);
        }

        /// <summary>
        /// Builds entries item by item over CommonConst.DataDisplayList43RT instead of channel by
        /// channel, so the output is grouped by display item. Each item writes the enabled channels
        /// in Main, Sub1, Sub2, Sub3 order, then, for most items, a POA entry and the band entries.
        /// The same array sizing and cursor rules apply as in GetLpDataKind.
        /// </summary>
        protected override void GetLeqDataKind(AS60ConversionInformation info, DataKind[] value, DataAdditionKind[] valueAdd)
        {
            // Receives the same pairs as value and valueAdd, in the same order, and is assigned to
            // info at the end.
            DisplayData kinds = new DisplayData();

            var dataL = DataKind.NoData;
            List<DataAdditionKind> adds = new List<DataAdditionKind>();
            // Write cursor shared by every item and channel; it is never reset between items.
            int index = 0;
            // Each holds the kind most recently looked up for its channel and is written to the
            // arrays in the same step.
            DataKind dataMain = DataKind.NoData;
            DataKind dataSub1 = DataKind.NoData, dataSub2 = DataKind.NoData, dataSub3 = DataKind.NoData;
            // Same HPF choice as in GetLpDataKind, computed once for all items.
            var isDisableLowerFrequency = (!Common.hasLowFreq(this.machineType) || Common.IsDisableLowerFrequency(info.Band_Frequency));

            // Each display item produces its own block of entries, so an entry's position depends
            // on how many channels and bands every earlier item produced.
            foreach (var item in CommonConst.DataDisplayList43RT)
            {

                // Channel enablement is read here from the exact string On in the channel
                // attribute, not from IsSoundChannelValid as in GetLpDataKind.
                if ("On" == info.AttributeMainChannel)
                {
                    // The kind depends on the machine name, the channel's weighting and time
                    // strings, and the current display item.
                    dataMain = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqMain, info.AttributeTimeMain, item);
                    value[index] = dataMain;
                    valueAdd[index] = DataAdditionKind.Main;
                    kinds.Add(dataMain, DataAdditionKind.Main);
                    index++;
                }
                // Sub channel 1 follows the same rule with its own weighting, time and tag.
                if ("On" == info.AttributeSubChannel1)
                {
                    dataSub1 = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqSub1, info.AttributeTimeSub1, item);
                    value[index] = dataSub1;
                    valueAdd[index] = DataAdditionKind.Sub1;
                    kinds.Add(dataSub1, DataAdditionKind.Sub1);
                    index++;
                }
                // Sub channel 2 follows the same rule with its own weighting, time and tag.
                if ("On" == info.AttributeSubChannel2)
                {
                    dataSub2 = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqSub2, info.AttributeTimeSub2, item);
                    value[index] = dataSub2;
                    valueAdd[index] = DataAdditionKind.Sub2;
                    kinds.Add(dataSub2, DataAdditionKind.Sub2);
                    index++;
                }
                // Sub channel 3 follows the same rule with its own weighting, time and tag.
                if ("On" == info.AttributeSubChannel3)
                {
                    dataSub3 = Common.GetDataKindIndex(info.MachineName, info.AttributeFreqSub3, info.AttributeTimeSub3, item);
                    value[index] = dataSub3;
                    valueAdd[index] = DataAdditionKind.Sub3;
                    kinds.Add(dataSub3, DataAdditionKind.Sub3);
                    index++;
                }

                // Lpeak, LIeq and Ltm5 items get channel entries only; every other item also gets
                // the band entries. For example, with Main and Sub2 on, Octave mode,
                // Additional_Band off and a band list of n tags besides POA, an Lpeak item adds 2
                // entries and any other item adds 2 + 1 + n.
                if (item != DataDisplayKind.Lpeak && item != DataDisplayKind.LIeq && item != DataDisplayKind.Ltm5)
                {
                    // The band kind is looked up with Band_Frequency and Band_Time for the current
                    // item, so it changes from item to item, unlike the single string-built kind
                    // in GetLpDataKind.
                    value[index] = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, item);
                    valueAdd[index] = DataAdditionKind.POA;
                    // Repeats the lookup with the same arguments, which gives kinds the same kind
                    // stored in value.
                    kinds.Add(Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, item), DataAdditionKind.POA);
                    index++;

                    // The analysis-mode branches below match those in GetLpDataKind, except that
                    // each band kind comes from GetDataKindIndex for the current item.
                    if ("Octave" == info.AnalysisMode)
                    {

                        // Recomputes the POA kind, which every band entry of this item's first
                        // band shares.
                        dataL = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, item);
                        if (isDisableLowerFrequency)
                        {
                            foreach (var add in CommonConst.HPFOctave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                        else
                        {
                            foreach (var add in CommonConst.Octave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                            

                        // The second band is added only when Additional_Band is exactly On, using
                        // Band2_Time and the RT2 lists.
                        if ("On" == info.Additional_Band)
                        {
                            // The second band's kind differs from the first only in taking
                            // Band2_Time.
                            dataL = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, item);
                            if (isDisableLowerFrequency)
                            {
                                foreach (var add in CommonConst.HPFOctave1_63ListRT2.Where(i => i != DataAdditionKind.POA))
                                {
                                    value[index] = dataL;
                                    valueAdd[index] = add;
                                    kinds.Add(dataL, add);
                                    index++;
                                }
                            }
                            else
                            {
                                foreach (var add in CommonConst.Octave1_63ListRT2.Where(i => i != DataAdditionKind.POA))
                                {
                                    value[index] = dataL;
                                    valueAdd[index] = add;
                                    kinds.Add(dataL, add);
                                    index++;
                                }
                            }
                        }
                    }
                    else if ("1/3 Octave" == info.AnalysisMode)
                    {
                        // 1/3-octave branch: same first-band kind, with the Octave3_63 lists in
                        // place of the octave ones.
                        dataL = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, item);
                        if (isDisableLowerFrequency)
                        {
                            foreach (var add in CommonConst.HPFOctave3_63ListRT1.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                        else
                        {
                            foreach (var add in CommonConst.Octave3_63ListRT1.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                        // The second band again depends on Additional_Band being exactly On.
                        if ("On" == info.Additional_Band)
                        {
                            dataL = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, item);
                            if (isDisableLowerFrequency)
                            {
                                foreach (var add in CommonConst.HPFOctave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                                {
                                    value[index] = dataL;
                                    valueAdd[index] = add;
                                    kinds.Add(dataL, add);
                                    index++;
                                }
                            }
                            else
                            {
                                foreach (var add in CommonConst.Octave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                                {
                                    value[index] = dataL;
                                    valueAdd[index] = add;
                                    kinds.Add(dataL, add);
                                    index++;
                                }
                            }
                        }
                    }
                    else if ("Octave + 1/3 Octave" == info.AnalysisMode)
                    {
                        // Combined mode: octave bands for the first band, 1/3-octave bands for the
                        // second.
                        dataL = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band_Time, item);
                        if (isDisableLowerFrequency)
                        {
                            foreach (var add in CommonConst.HPFOctave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                        else
                        {
                            foreach (var add in CommonConst.Octave1_63ListRT1.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }


                        // As in GetLpDataKind, the combined mode's second band is written without
                        // checking Additional_Band.
                        dataL = Common.GetDataKindIndex(info.MachineName, info.Band_Frequency, info.Band2_Time, item);
                        if (isDisableLowerFrequency)
                        {
                            foreach (var add in CommonConst.HPFOctave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                        else
                        {
                            foreach (var add in CommonConst.Octave3_63ListRT2.Where(i => i != DataAdditionKind.POA))
                            {
                                value[index] = dataL;
                                valueAdd[index] = add;
                                kinds.Add(dataL, add);
                                index++;
                            }
                        }
                    }
                }
            }
            // Assigned once after all items. If DataDisplayList43RT is empty, kinds stays empty
            // and no array slot is written.
            info.DataItem.Assign(kinds);
        }
    }
}
