/*
 * Maps a measurement's settings (machine type, storage mode, frequency and time weighting text,
 * and optional Ly selections) to an ordered list of DataKind codes, which it writes into an array
 * the caller supplies. GetDataKind builds the list for stored data. The three GetReportDataKind
 * overloads build report column lists, and one of them uses fixed slots. GetDataKind and the two
 * report overloads that take Ly text turn that text into one code through the private
 * GetLyDataKind. The public GetLyDataKind picks an Ly code from a conversion-information object
 * instead. All members are static and share no state, and the fill methods return nothing, so the
 * caller learns neither how many slots were written nor which were left as they were.
 */
using System;
using Drameza.ELVERIX.AS60;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// DataKind変換情報クラス
    /// </summary>
    public class DataKindConversion
    {
        /// <summary>
        /// Fills value from index 0 with the data kinds for one group of settings. For DA40Viewer
        /// it writes at most one kind and stops. For other machines the list depends on the
        /// frequency text, then the time text, then whether measurementMode is Lp. The longest
        /// list, in a non-Lp mode with a non-empty lyType, has ten entries (indices 0 to 9), so a
        /// shorter array throws IndexOutOfRangeException on that path. Slots past the last write
        /// keep whatever the caller left in them.
        /// </summary>
        public static void GetDataKind(MachineType machine, StoreMeasurementMode measurementMode,string freqWeight, string timeWeight, string lyType, DataKind[] value)
        {
            // Each write uses index++, so the order of the statements below is the order of the
            // list. In the DA40Viewer branch index stays 0.
            int index = 0;
            // DA40Viewer has its own table. It does not look at measurementMode or lyType, and it
            // writes at most one kind, at value[0], chosen by the frequency text and the time
            // text.
            if (machine == MachineType.DA40Viewer)
            {
                // Frequency text is matched exactly. A null freqWeight matches no case and falls
                // to default, so this branch does not throw on null.
                switch (freqWeight)
                {
                    case "A":
                        // Time text accepts both the short and long spelling for F and S, and the
                        // spaced forms "1 ms", "10 ms" and "630 ms". Any other text, such as
                        // "10ms" without the space, matches nothing and leaves value[0] untouched.
                        switch (timeWeight)
                        {
                            case "F":
                            case "Fast":
                                value[index] = DataKind.LAF;
                                break;
                            case "S":
                            case "Slow":
                                value[index] = DataKind.LAS;
                                break;
                            case "1 ms":
                                value[index] = DataKind.LA1ms;
                                break;
                            case "10 ms":
                                value[index] = DataKind.LA10ms;
                                break;
                            case "630 ms":
                                value[index] = DataKind.LA630ms;
                                break;
                        }
                        break;
                    case "C":
                        switch (timeWeight)
                        {
                            case "F":
                            case "Fast":
                                value[index] = DataKind.LCF;
                                break;
                            case "S":
                            case "Slow":
                                value[index] = DataKind.LCS;
                                break;
                            case "1 ms":
                                value[index] = DataKind.LC1ms;
                                break;

                            case "10 ms":
                                value[index] = DataKind.LC10ms;
                                break;

                            case "630 ms":
                                value[index] = DataKind.LC630ms;
                                break;
                        }
                        break;
                    // The G table has no "1 ms" case, so G with "1 ms" writes nothing.
                    case "G":
                        switch (timeWeight)
                        {
                            case "F":
                            case "Fast":
                                value[index] = DataKind.LGF;
                                break;
                            case "S":
                            case "Slow":
                                value[index] = DataKind.LGS;
                                break;

                            case "10 ms":
                                value[index] = DataKind.LG10ms;
                                break;
                            case "630 ms":
                                value[index] = DataKind.LG630ms;
                                break;
                        }
                        break;
                    // Here "FLAT" maps to the LZ kinds. The non-DA40 path below does the opposite:
                    // it maps "FLAT" to the kinds with no weighting letter and keeps LZ for "Z".
                    case "FLAT":
                        switch (timeWeight)
                        {
                            case "F":
                            case "Fast":
                                value[index] = DataKind.LZF;
                                break;
                            case "S":
                            case "Slow":
                                value[index] = DataKind.LZS;
                                break;
                            case "1 ms":
                                value[index] = DataKind.LZ1ms;
                                break;

                            case "10 ms":
                                value[index] = DataKind.LZ10ms;
                                break;

                            case "630 ms":
                                value[index] = DataKind.LZ630ms;
                                break;
                        }
                        break;

                    // Every other frequency text, including "Z" and null, takes the kinds with no
                    // weighting letter. For example, "Z" with "Fast" gives LF at value[0].
                    default:
                        switch (timeWeight)
                        {
                            case "F":
                            case "Fast":
                                value[index] = DataKind.LF;
                                break;
                            case "S":
                            case "Slow":
                                value[index] = DataKind.LS;
                                break;
                            case "1 ms":
                                value[index] = DataKind.L1ms;
                                break;
                            case "10 ms":
                                value[index] = DataKind.L10ms;
                                break;
                            case "630 ms":
                                value[index] = DataKind.L630ms;
                                break;
                        }
                        break;
                }
                // This return keeps the DA40Viewer result to the single slot. Without it, control
                // would go on to the tests below, and a matching frequency would overwrite
                // value[0] with the longer non-DA40 lists.
                return;
            }
            
            // For non-DA40 machines the tests run in this order: A, then any text starting with C,
            // then Z, then G, then FLAT or F. Frequency text that matches none of them, such as
            // "X", writes nothing.
            if (freqWeight == "A")
            {
                if (timeWeight == "F" || timeWeight == "Fast")
                {
                    // Lp mode starts the list with the single time-weighted level. Every other
                    // mode value goes to the else branch and writes the longer list.
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LAF;

                        // The Lp list grows to LAeq, LAFmax, LAFmin and an optional Ly entry only
                        // when Common.IsNL42Series or Common.IsNL43Series reports true for the
                        // machine. Otherwise it stays one entry long. Example: for a machine
                        // IsNL43Series accepts, in Lp mode with A, "Fast" and lyType "LCeq", the
                        // list is LAF, LAeq, LAFmax, LAFmin, LCeq.
                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LAeq;
                            value[index++] = DataKind.LAFmax;
                            value[index++] = DataKind.LAFmin;
                            // Only the empty string skips the Ly entry. Text such as "Off" is not
                            // filtered here: GetLyDataKind returns NoData for it, so a NoData
                            // entry is written. A null lyType also passes this test and yields
                            // NoData.
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        // The non-Lp list is eq, E, the Fast max and min, an optional Ly entry,
                        // then LN1 to LN5. Example: Leq mode with A, "F" and lyType "" fills
                        // indices 0 to 8 with LAeq, LAE, LAFmax, LAFmin, LN1..LN5. With lyType
                        // "LAIeq" that entry goes to index 4 and the LN entries move to 5 to 9.
                        value[index++] = DataKind.LAeq;
                        value[index++] = DataKind.LAE;
                        value[index++] = DataKind.LAFmax;
                        value[index++] = DataKind.LAFmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        // LN1 to LN5 come after the Ly slot, so their positions shift by one
                        // depending on whether an Ly entry was written.
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else if (timeWeight == "S" || timeWeight == "Slow")
                {
                    // The Slow branch follows the Fast one, with the S max and min kinds in the
                    // same positions.
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LAS;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LAeq;
                            value[index++] = DataKind.LASmax;
                            value[index++] = DataKind.LASmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LAeq;
                        value[index++] = DataKind.LAE;
                        value[index++] = DataKind.LASmax;
                        value[index++] = DataKind.LASmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else
                {
                    // Any time text other than F or S lands here and reports the Slow maximum and
                    // minimum. This happens even in Lp mode, where it writes the full
                    // list instead of a single level.
                    value[index++] = DataKind.LAeq;
                    value[index++] = DataKind.LAE;
                    value[index++] = DataKind.LASmax;
                    value[index++] = DataKind.LASmin;
                    if (lyType != "")
                        value[index++] = GetLyDataKind(lyType);
                    value[index++] = DataKind.LN1;
                    value[index++] = DataKind.LN2;
                    value[index++] = DataKind.LN3;
                    value[index++] = DataKind.LN4;
                    value[index++] = DataKind.LN5;
                }
            }
            else if (freqWeight.StartsWith("C"))
            {
                if (timeWeight == "F" || timeWeight == "Fast")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        // From here on, C follows the same structure as A, using the C kinds: Lp
                        // with the series extras, and the non-Lp list with LN1 to LN5.
                        value[index++] = DataKind.LCF;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LCeq;
                            value[index++] = DataKind.LCFmax;
                            value[index++] = DataKind.LCFmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LCeq;
                        value[index++] = DataKind.LCE;
                        value[index++] = DataKind.LCFmax;
                        value[index++] = DataKind.LCFmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else if (timeWeight == "S" || timeWeight == "Slow")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LCS;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LCeq;
                            value[index++] = DataKind.LCSmax;
                            value[index++] = DataKind.LCSmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LCeq;
                        value[index++] = DataKind.LCE;
                        value[index++] = DataKind.LCSmax;
                        value[index++] = DataKind.LCSmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else
                {
                    // As in the A branch, time text other than F or S falls to the Slow max and
                    // min list, even in Lp mode.
                    value[index++] = DataKind.LCeq;
                    value[index++] = DataKind.LCE;
                    value[index++] = DataKind.LCSmax;
                    value[index++] = DataKind.LCSmin;
                    if (lyType != "")
                        value[index++] = GetLyDataKind(lyType);
                    value[index++] = DataKind.LN1;
                    value[index++] = DataKind.LN2;
                    value[index++] = DataKind.LN3;
                    value[index++] = DataKind.LN4;
                    value[index++] = DataKind.LN5;
                }
            }
            else if (freqWeight == "Z")
            {
                // Z follows the A pattern with the LZ kinds. In this path "FLAT" and "F" do not
                // come here; they have their own branch at the end.
                if (timeWeight == "F" || timeWeight == "Fast")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LZF;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LZeq;
                            value[index++] = DataKind.LZFmax;
                            value[index++] = DataKind.LZFmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LZeq;
                        value[index++] = DataKind.LZE;
                        value[index++] = DataKind.LZFmax;
                        value[index++] = DataKind.LZFmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else if (timeWeight == "S" || timeWeight == "Slow")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LZS;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LZeq;
                            value[index++] = DataKind.LZSmax;
                            value[index++] = DataKind.LZSmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LZeq;
                        value[index++] = DataKind.LZE;
                        value[index++] = DataKind.LZSmax;
                        value[index++] = DataKind.LZSmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else
                {
                    value[index++] = DataKind.LZeq;
                    value[index++] = DataKind.LZE;
                    value[index++] = DataKind.LZSmax;
                    value[index++] = DataKind.LZSmin;
                    if (lyType != "")
                        value[index++] = GetLyDataKind(lyType);
                    value[index++] = DataKind.LN1;
                    value[index++] = DataKind.LN2;
                    value[index++] = DataKind.LN3;
                    value[index++] = DataKind.LN4;
                    value[index++] = DataKind.LN5;
                }
            }
            else if (freqWeight == "G")
            {
                // G follows the same pattern with the LG kinds, including the series extras in Lp
                // mode and the full list otherwise.
                if (timeWeight == "F" || timeWeight == "Fast")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LGF;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LGeq;
                            value[index++] = DataKind.LGFmax;
                            value[index++] = DataKind.LGFmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LGeq;
                        value[index++] = DataKind.LGE;
                        value[index++] = DataKind.LGFmax;
                        value[index++] = DataKind.LGFmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else if (timeWeight == "S" || timeWeight == "Slow")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LGS;

                        if (Common.IsNL42Series(machine) || Common.IsNL43Series(machine))
                        {
                            value[index++] = DataKind.LGeq;
                            value[index++] = DataKind.LGSmax;
                            value[index++] = DataKind.LGSmin;
                            if (lyType != "")
                                value[index++] = GetLyDataKind(lyType);
                        }
                    }
                    else
                    {
                        value[index++] = DataKind.LGeq;
                        value[index++] = DataKind.LGE;
                        value[index++] = DataKind.LGSmax;
                        value[index++] = DataKind.LGSmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else
                {
                    value[index++] = DataKind.LGeq;
                    value[index++] = DataKind.LGE;
                    value[index++] = DataKind.LGSmax;
                    value[index++] = DataKind.LGSmin;
                    if (lyType != "")
                        value[index++] = GetLyDataKind(lyType);
                    value[index++] = DataKind.LN1;
                    value[index++] = DataKind.LN2;
                    value[index++] = DataKind.LN3;
                    value[index++] = DataKind.LN4;
                    value[index++] = DataKind.LN5;
                }
            }
            else if((freqWeight == "FLAT") || (freqWeight == "F"))
            {
                 
                // FLAT and F share this branch, and it differs from the lettered branches in three
                // ways. In Lp mode it writes one entry even for NL42 and NL43 series machines. Its
                // non-Lp list uses Leq, LE, Lmax and Lmin, so F and S give the same max and min
                // kinds. Time text other than F or S writes nothing at all.
                if (timeWeight == "F" || timeWeight == "Fast")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        // The method ends here with just LF at value[0].
                        value[index++] = DataKind.LF;
                        return;
                    }
                    else
                    {
                        value[index++] = DataKind.Leq;
                        value[index++] = DataKind.LE;
                        value[index++] = DataKind.Lmax;
                        value[index++] = DataKind.Lmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
                else if (timeWeight == "S" || timeWeight == "Slow")
                {
                    if (measurementMode == StoreMeasurementMode.Lp)
                    {
                        value[index++] = DataKind.LS;
                        return;
                    }
                    else
                    {
                        // This Slow list is the same as the Fast list above; only the Lp entry
                        // differs between the two time weights.
                        value[index++] = DataKind.Leq;
                        value[index++] = DataKind.LE;
                        value[index++] = DataKind.Lmax;
                        value[index++] = DataKind.Lmin;
                        if (lyType != "")
                            value[index++] = GetLyDataKind(lyType);
                        value[index++] = DataKind.LN1;
                        value[index++] = DataKind.LN2;
                        value[index++] = DataKind.LN3;
                        value[index++] = DataKind.LN4;
                        value[index++] = DataKind.LN5;
                    }
                }
            }
        }

        /// <summary>
        /// DataKind配列取得処理
        /// </summary>
        public static void GetReportDataKind(MachineType machine, StoreMeasurementMode measurementMode, string attributeFreq, string attributeTime, string lyType, DataKind[] value)
        {
            // Fills report columns from index 0 in this order: eq and E for the weighting, a
            // max/min pair for the time weighting, an optional Ly entry on non-DA40 machines, then
            // LN1 to LN5. The longest path writes ten entries. Example: a non-DA40 machine with
            // "C", "10ms" and lyType "LAIeq" gives LCeq, LCE, LC10msmax, LC10msmin, LAIeq,
            // LN1..LN5.
            int i = 0;
            // The first four slots are preset to the A-weighted Fast kinds. Every recognised
            // frequency overwrites them. For unrecognised frequency text on a non-DA40 machine, i
            // jumps to 4, so these four presets remain as the report's first columns.
            value[0] = DataKind.LAeq;
            value[1] = DataKind.LAE;
            value[2] = DataKind.LAFmax;
            value[3] = DataKind.LAFmin;

            // DA40Viewer has its own table and never gets an Ly entry, because the Ly check sits
            // only in the other branch.
            if (machine == MachineType.DA40Viewer)
            {
                if (attributeFreq == "A")
                {
                    // i counts the columns written. After eq and E it is 2, and a matched time
                    // case brings it to 4.
                    value[i++] = DataKind.LAeq;
                    value[i++] = DataKind.LAE;
                    // If the time text matches no case, i stays at 2, and LN1 to LN5 are then
                    // written at indices 2 to 6 over the preset max and min. DA40 time text must
                    // use the spaced forms; "10ms" does not match.
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LAFmax;
                            value[i++] = DataKind.LAFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LASmax;
                            value[i++] = DataKind.LASmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LA1msmax;
                            value[i++] = DataKind.LA1msmin;
                            break;
                        case "10 ms":
                            value[i++] = DataKind.LA10msmax;
                            value[i++] = DataKind.LA10msmin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LA630msmax;
                            value[i++] = DataKind.LA630msmin;
                            break;
                    }
                }
                else if (attributeFreq == "C")
                {
                    value[i++] = DataKind.LCeq;
                    value[i++] = DataKind.LCE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LCFmax;
                            value[i++] = DataKind.LCFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LCSmax;
                            value[i++] = DataKind.LCSmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LC1msmax;
                            value[i++] = DataKind.LC1msmin;
                            break;
                        case "10 ms":
                            value[i++] = DataKind.LC10msmax;
                            value[i++] = DataKind.LC10msmin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LC630msmax;
                            value[i++] = DataKind.LC630msmin;
                            break;
                    }
                }
                else if (attributeFreq == "G")
                {
                    value[i++] = DataKind.LGeq;
                    value[i++] = DataKind.LGE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LGFmax;
                            value[i++] = DataKind.LGFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LGSmax;
                            value[i++] = DataKind.LGSmin;
                            break;
                        case "10 ms":
                            value[i++] = DataKind.LG10msmax;
                            value[i++] = DataKind.LG10msmin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LG630msmax;
                            value[i++] = DataKind.LG630msmin;
                            break;
                    }
                }
                else if (attributeFreq == "FLAT")
                {
                    value[i++] = DataKind.LZeq;
                    value[i++] = DataKind.LZE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LZFmax;
                            value[i++] = DataKind.LZFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LZSmax;
                            value[i++] = DataKind.LZSmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LZ1msmax;
                            value[i++] = DataKind.LZ1msmin;
                            break;
                        case "10 ms":
                            value[i++] = DataKind.LZ10msmax;
                            value[i++] = DataKind.LZ10msmin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LZ630msmax;
                            value[i++] = DataKind.LZ630msmin;
                            break;
                    }
                }
                else
                {
                    // Reached by any frequency text not matched above, including null, since every
                    // test in this table is an equality check.
                    value[i++] = DataKind.Leq;
                    value[i++] = DataKind.LE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LFmax;
                            value[i++] = DataKind.LFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LSmax;
                            value[i++] = DataKind.LSmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.L1msmax;
                            value[i++] = DataKind.L1msmin;
                            break;
                        case "10 ms":
                            value[i++] = DataKind.L10msmax;
                            value[i++] = DataKind.L10msmin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.L630msmax;
                            value[i++] = DataKind.L630msmin;
                            break;
                    }
                }
            }
            else
            {
                // Non-DA40 machines accept more time spellings than DA40Viewer: both "10 ms" and
                // "10ms", plus "10 s".
                if (attributeFreq == "A")
                {
                    value[i++] = DataKind.LAeq;
                    value[i++] = DataKind.LAE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LAFmax;
                            value[i++] = DataKind.LAFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LASmax;
                            value[i++] = DataKind.LASmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LA1msmax;
                            value[i++] = DataKind.LA1msmin;
                            break;
                        case "10 ms":
                        case "10ms":
                            value[i++] = DataKind.LA10msmax;
                            value[i++] = DataKind.LA10msmin;
                            break;
                        case "10 s":
                            value[i++] = DataKind.LA10smax;
                            value[i++] = DataKind.LA10smin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LA630msmax;
                            value[i++] = DataKind.LA630msmin;
                            break;
                    }
                }
                else if (attributeFreq.StartsWith("C"))
                {
                    value[i++] = DataKind.LCeq;
                    value[i++] = DataKind.LCE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LCFmax;
                            value[i++] = DataKind.LCFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LCSmax;
                            value[i++] = DataKind.LCSmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LC1msmax;
                            value[i++] = DataKind.LC1msmin;
                            break;
                        case "10 ms":
                        case "10ms":
                            value[i++] = DataKind.LC10msmax;
                            value[i++] = DataKind.LC10msmin;
                            break;
                        case "10 s":
                            value[i++] = DataKind.LC10smax;
                            value[i++] = DataKind.LC10smin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LC630msmax;
                            value[i++] = DataKind.LC630msmin;
                            break;
                    }
                }
                else if ((machine == MachineType.NL2X ||
                    machine == MachineType.NL22PA1 ||
                    machine == MachineType.NL21PA1 ||
                    machine == MachineType.DA40Viewer) &&
                    (attributeFreq == "Z" || attributeFreq == "FLAT" || attributeFreq == "F"))
                {
                    // NL2X, NL22PA1 and NL21PA1 with Z, FLAT or F get the kinds with no weighting
                    // letter, and only F and S time. Other time text leaves i at 2.
                    value[i++] = DataKind.Leq;
                    value[i++] = DataKind.LE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LFmax;
                            value[i++] = DataKind.LFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LSmax;
                            value[i++] = DataKind.LSmin;
                            break;
                    }
                }
                else if (attributeFreq == "Z" || attributeFreq == "FLAT" || attributeFreq == "F")
                {
                    // Every other machine with Z, FLAT or F gets the LZ kinds and the full time
                    // table.
                    value[i++] = DataKind.LZeq;
                    value[i++] = DataKind.LZE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LZFmax;
                            value[i++] = DataKind.LZFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LZSmax;
                            value[i++] = DataKind.LZSmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LZ1msmax;
                            value[i++] = DataKind.LZ1msmin;
                            break;
                        case "10 ms":
                        case "10ms":
                            value[i++] = DataKind.LZ10msmax;
                            value[i++] = DataKind.LZ10msmin;
                            break;
                        case "10 s":
                            value[i++] = DataKind.LZ10smax;
                            value[i++] = DataKind.LZ10smin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LZ630msmax;
                            value[i++] = DataKind.LZ630msmin;
                            break;
                    }
                }
                else if (attributeFreq == "G")
                {
                    // Unlike the DA40 table, G here accepts "1 ms".
                    value[i++] = DataKind.LGeq;
                    value[i++] = DataKind.LGE;
                    switch (attributeTime)
                    {
                        case "F":
                        case "Fast":
                            value[i++] = DataKind.LGFmax;
                            value[i++] = DataKind.LGFmin;
                            break;
                        case "S":
                        case "Slow":
                            value[i++] = DataKind.LGSmax;
                            value[i++] = DataKind.LGSmin;
                            break;
                        case "1 ms":
                            value[i++] = DataKind.LG1msmax;
                            value[i++] = DataKind.LG1msmin;
                            break;
                        case "10 ms":
                        case "10ms":
                            value[i++] = DataKind.LG10msmax;
                            value[i++] = DataKind.LG10msmin;
                            break;
                        case "10 s":
                            value[i++] = DataKind.LG10smax;
                            value[i++] = DataKind.LG10smin;
                            break;
                        case "630 ms":
                            value[i++] = DataKind.LG630msmax;
                            value[i++] = DataKind.LG630msmin;
                            break;
                    }
                }
                else
                {
                    // For unknown frequency text, i jumps to 4, so the preset LAeq, LAE, LAFmax
                    // and LAFmin stay as the first columns and the Ly and LN entries follow from
                    // index 4. Example: "X" with lyType "" puts LN1..LN5 at indices 4 to 8.
                    i = 4;
                }
                // 編集値のDataKind値設定
                if ((lyType != "") && (lyType != "Off") && (lyType != "NoData"))
                    value[i++] = GetLyDataKind(lyType);
            }
            // LN1 to LN5 always close the list, starting at i. Before them, on non-DA40 machines
            // only, one Ly entry is added when lyType is not "", "Off" or "NoData". A null lyType
            // passes that test and adds NoData. When the Ly entry is written, the LN block moves
            // up one slot.
            value[i++] = DataKind.LN1;
            value[i++] = DataKind.LN2;
            value[i++] = DataKind.LN3;
            value[i++] = DataKind.LN4;
            value[i++] = DataKind.LN5;
        }

        /// <summary>
        /// DataKind配列取得処理(2編集値用)
        /// </summary>
        public static void GetReportDataKind(MachineType machine, StoreMeasurementMode measurementMode, string attributeFreq,
                                                string attributeTime, string lyType, string ly2Type, DataKind[] value)
        {
            // Uses the same layout as the single-Ly overload, with two differences: there is no
            // separate DA40Viewer table, and a second Ly entry is placed after LN5. The longest
            // list has eleven entries. Example: A, "I", lyType "LCeq" and ly2Type "LASmax" give
            // LAeq, LAE, LAImax, LAImin, LCeq, LN1..LN5, LASmax.
            int i = 0;

            value[0] = DataKind.LAeq;
            value[1] = DataKind.LAE;
            value[2] = DataKind.LAFmax;
            value[3] = DataKind.LAFmin;

            if (attributeFreq == "A")
            {
                value[i++] = DataKind.LAeq;
                value[i++] = DataKind.LAE;
                // This overload's time table differs from the others. It accepts "I" and the
                // unspaced "10ms", but not "1 ms", "10 ms", "10 s" or "630 ms". Unmatched text
                // leaves i at 2, so the Ly or LN entries start at index 2.
                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[i++] = DataKind.LAFmax;
                        value[i++] = DataKind.LAFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[i++] = DataKind.LASmax;
                        value[i++] = DataKind.LASmin;
                        break;
                    case "I":
                        value[i++] = DataKind.LAImax;
                        value[i++] = DataKind.LAImin;
                        break;
                    case "10ms":
                        value[i++] = DataKind.LA10msmax;
                        value[i++] = DataKind.LA10msmin;
                        break;
                }
            }
            else if (attributeFreq.StartsWith("C"))
            {
                value[i++] = DataKind.LCeq;
                value[i++] = DataKind.LCE;
                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[i++] = DataKind.LCFmax;
                        value[i++] = DataKind.LCFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[i++] = DataKind.LCSmax;
                        value[i++] = DataKind.LCSmin;
                        break;
                    case "I":
                        value[i++] = DataKind.LCImax;
                        value[i++] = DataKind.LCImin;
                        break;
                    case "10ms":
                        value[i++] = DataKind.LC10msmax;
                        value[i++] = DataKind.LC10msmin;
                        break;
                }
            }
            else if ((machine == MachineType.NL2X ||
                machine == MachineType.NL22PA1 ||
                machine == MachineType.NL21PA1 ||
                machine == MachineType.DA40Viewer) &&
                (attributeFreq == "Z" || attributeFreq == "FLAT" || attributeFreq == "F"))
            {
                // NL2X, NL22PA1, NL21PA1 and DA40Viewer with Z, FLAT or F get the kinds with no
                // weighting letter, with F and S time only.
                value[i++] = DataKind.Leq;
                value[i++] = DataKind.LE;
                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[i++] = DataKind.LFmax;
                        value[i++] = DataKind.LFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[i++] = DataKind.LSmax;
                        value[i++] = DataKind.LSmin;
                        break;
                }
            }
            else if (attributeFreq == "Z" || attributeFreq == "FLAT" || attributeFreq == "F")
            {
                // Other machines with Z, FLAT or F get the LZ kinds, again with F and S time only.
                value[i++] = DataKind.LZeq;
                value[i++] = DataKind.LZE;
                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[i++] = DataKind.LZFmax;
                        value[i++] = DataKind.LZFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[i++] = DataKind.LZSmax;
                        value[i++] = DataKind.LZSmin;
                        break;
                }
            }
            else
            {
                // Any other frequency text, G included, gets the A-weighted Fast kinds. They are
                // written through i, so the Ly and LN entries follow from index 4.
                value[i++] = DataKind.LAeq;
                value[i++] = DataKind.LAE;
                value[i++] = DataKind.LAFmax;
                value[i++] = DataKind.LAFmin;
            }

            // 編集値1のDataKind値設定
            if ((lyType != "") && (lyType != "Off") && (lyType != "NoData"))
                value[i++] = GetLyDataKind(lyType);
            // The first Ly entry goes before LN1. It uses the same filter as the single-Ly
            // overload, where "", "Off" and "NoData" skip it, so LN1 sits at index 4 or 5 when the
            // time text was recognised.
            value[i++] = DataKind.LN1;
            value[i++] = DataKind.LN2;
            value[i++] = DataKind.LN3;
            value[i++] = DataKind.LN4;
            // The second Ly entry comes after LN5 under the same filter. Its index depends on the
            // first Ly choice: for recognised time text it is 9 when the first Ly entry was
            // skipped and 10 when it was written.
            value[i++] = DataKind.LN5;
            // 編集値2のDataKind値設定
            if ((ly2Type != "") && (ly2Type != "Off") && (ly2Type != "NoData"))
                value[i++] = GetLyDataKind(ly2Type);
        }

        /// <summary>
        /// DataKind配列取得処理 (ノイズ/環境振動用)
        /// </summary>
        public static void GetReportDataKind(MachineType machine, StoreMeasurementMode measurementMode, string attributeFreq, string attributeTime, DataKind[] value)
        {
            // Writes fixed slots instead of using a running index: 0 eq, 1 E, 2 max, 3 min, 4 to 8
            // LN1 to LN5, 9 peak, 10 LAIeq, 11 tm5. value therefore needs at least twelve
            // elements. When the frequency text matches nothing, slots 0 to 3, 9 and 11 keep their
            // earlier contents. When only the time text matches nothing, slots 2 and 3 keep
            // theirs.
            if (attributeFreq == "A")
            {
                value[0] = DataKind.LAeq;
                value[1] = DataKind.LAE;
                // Peak and tm5 use slots 9 and 11, which leaves slot 10 for the LAIeq written at
                // the end.
                value[9] = DataKind.LApeak;
                value[11] = DataKind.LAtm5;

                // Time text here uses the unspaced forms "10ms", "10s", "630ms" and "35ms", plus
                // "I". Spaced forms such as "10 ms" match nothing.
                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[2] = DataKind.LAFmax;
                        value[3] = DataKind.LAFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[2] = DataKind.LASmax;
                        value[3] = DataKind.LASmin;
                        break;
                    case "10ms":
                        value[2] = DataKind.LA10msmax;
                        value[3] = DataKind.LA10msmin;
                        break;
                    case "10s":
                        value[2] = DataKind.LA10smax;
                        value[3] = DataKind.LA10smin;
                        break;
                    case "630ms":
                        value[2] = DataKind.LA630msmax;
                        value[3] = DataKind.LA630msmin;
                        break;
                    case "I":
                        value[2] = DataKind.LAImax;
                        value[3] = DataKind.LAImin;
                        break;
                    case "35ms":
                        value[2] = DataKind.LA35msmax;
                        value[3] = DataKind.LA35msmin;
                        break;
                }
            }
            else if (attributeFreq.StartsWith("C"))
            {
                // Reached for any text starting with C. A null attributeFreq has already thrown
                // NullReferenceException at the StartsWith test.
                value[0] = DataKind.LCeq;
                value[1] = DataKind.LCE;
                value[9] = DataKind.LCpeak;
                value[11] = DataKind.LCtm5;

                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[2] = DataKind.LCFmax;
                        value[3] = DataKind.LCFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[2] = DataKind.LCSmax;
                        value[3] = DataKind.LCSmin;
                        break;
                    case "10ms":
                        value[2] = DataKind.LC10msmax;
                        value[3] = DataKind.LC10msmin;
                        break;
                    case "10s":
                        value[2] = DataKind.LC10smax;
                        value[3] = DataKind.LC10smin;
                        break;
                    case "630ms":
                        value[2] = DataKind.LC630msmax;
                        value[3] = DataKind.LC630msmin;
                        break;
                    case "I":
                        value[2] = DataKind.LCImax;
                        value[3] = DataKind.LCImin;
                        break;
                    case "35ms":
                        value[2] = DataKind.LC35msmax;
                        value[3] = DataKind.LC35msmin;
                        break;
                }
            }
            else if (attributeFreq == "Z" || attributeFreq == "FLAT" || attributeFreq == "F")
            {
                // Z, FLAT and F share the LZ kinds here, with no split by machine, unlike the
                // other report overloads.
                value[0] = DataKind.LZeq;
                value[1] = DataKind.LZE;
                value[9] = DataKind.LZpeak;
                value[11] = DataKind.LZtm5;

                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[2] = DataKind.LZFmax;
                        value[3] = DataKind.LZFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[2] = DataKind.LZSmax;
                        value[3] = DataKind.LZSmin;
                        break;
                    case "10ms":
                        value[2] = DataKind.LZ10msmax;
                        value[3] = DataKind.LZ10msmin;
                        break;
                    case "10s":
                        value[2] = DataKind.LZ10smax;
                        value[3] = DataKind.LZ10smin;
                        break;
                    case "630ms":
                        value[2] = DataKind.LZ630msmax;
                        value[3] = DataKind.LZ630msmin;
                        break;
                    case "I":
                        value[2] = DataKind.LZImax;
                        value[3] = DataKind.LZImin;
                        break;
                    case "35ms":
                        value[2] = DataKind.LZ35msmax;
                        value[3] = DataKind.LZ35msmin;
                        break;
                }
            }
            else if (attributeFreq == "G")
            {
                // G writes its own peak and tm5 kinds into slots 9 and 11.
                value[0] = DataKind.LGeq;
                value[1] = DataKind.LGE;
                value[9] = DataKind.LGpeak;
                value[11] = DataKind.LGtm5;

                // The G time table has no "630ms" or "35ms" case; those texts leave slots 2 and 3
                // unchanged.
                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[2] = DataKind.LGFmax;
                        value[3] = DataKind.LGFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[2] = DataKind.LGSmax;
                        value[3] = DataKind.LGSmin;
                        break;
                    case "10ms":
                        value[2] = DataKind.LG10msmax;
                        value[3] = DataKind.LG10msmin;
                        break;
                    case "10s":
                        value[2] = DataKind.LG10smax;
                        value[3] = DataKind.LG10smin;
                        break;
                    case "I":
                        value[2] = DataKind.LGImax;
                        value[3] = DataKind.LGImin;
                        break;
                }
            }
            else if (attributeFreq == "Z(HPF)" ||
                    attributeFreq == "Z(LPF100Hz)" ||
                    attributeFreq == "Z(LPF500Hz)")
            {
                // These filtered Z texts get the same kinds as plain Z. They start with Z, not C,
                // and differ from plain "Z", so no earlier test catches them.
                value[0] = DataKind.LZeq;
                value[1] = DataKind.LZE;
                value[9] = DataKind.LZpeak;
                value[11] = DataKind.LZtm5;

                switch (attributeTime)
                {
                    case "F":
                    case "Fast":
                        value[2] = DataKind.LZFmax;
                        value[3] = DataKind.LZFmin;
                        break;
                    case "S":
                    case "Slow":
                        value[2] = DataKind.LZSmax;
                        value[3] = DataKind.LZSmin;
                        break;
                    case "10ms":
                        value[2] = DataKind.LZ10msmax;
                        value[3] = DataKind.LZ10msmin;
                        break;
                    case "10s":
                        value[2] = DataKind.LZ10smax;
                        value[3] = DataKind.LZ10smin;
                        break;
                    case "630ms":
                        value[2] = DataKind.LZ630msmax;
                        value[3] = DataKind.LZ630msmin;
                        break;
                    case "I":
                        value[2] = DataKind.LZImax;
                        value[3] = DataKind.LZImin;
                        break;
                    case "35ms":
                        value[2] = DataKind.LZ35msmax;
                        value[3] = DataKind.LZ35msmin;
                        break;
                }
            }

            // The LN block always fills slots 4 to 8, whatever the frequency text.
            value[4] = DataKind.LN1;
            value[5] = DataKind.LN2;
            value[6] = DataKind.LN3;
            value[7] = DataKind.LN4;
            value[8] = DataKind.LN5;

            // Slot 10 is always LAIeq, even for C, Z or G weighting and for unmatched frequency
            // text.
            value[10] = DataKind.LAIeq;
        }

        /// <summary>
        /// Ly値フラグの文字列から、DataKindを取得します。
        /// </summary>
        private static DataKind GetLyDataKind(string lyType)
        {
            // Maps Ly selection text to one kind by exact match. Both "Ltm5" and "LAtm5" give
            // LAtm5, and "Lppeak" gives Lpeak. Anything else, including "Off", "NoData" and null,
            // returns NoData. Callers that test only for "" write that NoData into their list as
            // an entry.
            switch (lyType)
            {
                case "LAIeq":
                    return DataKind.LAIeq;
                case "LCeq":
                    return DataKind.LCeq;
                case "LGeq":
                    return DataKind.LGeq;
                case "LCpeak":
                    return DataKind.LCpeak;
                case "LZpeak":
                    return DataKind.LZpeak;
                case "Lppeak":
                    return DataKind.Lpeak;
                case "Ltm5":
                    return DataKind.LAtm5;
                case "LAtm5":
                    return DataKind.LAtm5;
                case "LAImax":
                    return DataKind.LAImax;
                case "LASmax":
                    return DataKind.LASmax;
              
                default:
                    return DataKind.NoData;
            }
        }

        /// <summary>
        /// Ly値フラグの文字列から、DataKindを取得します。
        /// </summary>
        public static DataKind GetLyDataKind(string lyType, Drameza.ELVERIX.AS60.DataProcess.AS60ConversionInformation info)
        {
            // Chooses the Ly kind from lyType together with info's Sub_Frequency, Sub_Time and
            // MeasurementMode. The result starts as NoData and stays NoData when no rule fits.
            // info is read only after lyType has matched "Ltm5", "Leq", "Lmax" or "Lpeak", so a
            // null info throws only for those texts.
            DataKind ret = DataKind.NoData;
            // Ltm5 needs A frequency and F time, and even then only Leq mode gives LAtm5. If the
            // frequency or time differ, the chain moves on to later tests that "Ltm5" cannot
            // match, so the result is NoData.
            if (lyType == "Ltm5" && info.Sub_Frequency == "A" && info.Sub_Time == "F")
            {
                if (info.MeasurementMode == StoreMeasurementMode.Leq)
                    ret = DataKind.LAtm5;
                else
                    ret = DataKind.NoData;
            }
            else if (lyType == "Leq")
            {
                if (info.Sub_Frequency == "A" && info.Sub_Time == "I")
                    ret = DataKind.LAIeq;
                else if (info.Sub_Frequency == "C")
                    ret = DataKind.LCeq;
                else if (info.Sub_Frequency == "G")
                    ret = DataKind.LGeq;
            }
            else if (lyType == "Lmax" && info.Sub_Frequency == "A" && info.Sub_Time == "I")
            {
                if (info.MeasurementMode == StoreMeasurementMode.Leq)
                    ret = DataKind.LAImax;
                else
                    ret = DataKind.NoData;
            }
            else if (lyType == "Lpeak")
            {
                // For Lpeak: C gives LCpeak, Z gives LZpeak, and any other frequency keeps NoData.
                // The frequency text is compared exactly here, so text that only starts with C
                // does not match.
                if (info.Sub_Frequency == "C")
                    ret = DataKind.LCpeak;
                else if (info.Sub_Frequency == "Z")
                    ret = DataKind.LZpeak;
            }

            return ret;
        }
    }
}
