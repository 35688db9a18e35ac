/*
 * Builds and holds an ordered list of colour tables, one per sound gradation, and answers colour
 * lookups for a measurement kind and addition kind within a chosen gradation. Entries are appended
 * in call order, either by InitSoundGradation, which fills a fixed table in code, or by
 * LoadFromXML, which has a new NX43RTSoundGradationData read itself from an XPathNavigator. The
 * list position of each entry is the number GetColor expects when it casts a SoundGradation43RT
 * value to int. Construction leaves the list empty, so every lookup returns Color.White until at
 * least one entry has been added. Clear empties the list again, and the indexer and Count give
 * direct access to entries, including replacing one in place.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Drawing;

#endregion

namespace Drameza.ELVERIX.AS60
{
	/// <summary>
	/// NX43RTSoundGradationList class
	/// </summary>
	public class NX43RTSoundGradationList
	{
		private const string		NodeVersion						= "Version";
		private const string		NodeLanguage					= "Language";
		private const string		NodeSoundGradationList			= "SoundGradationList";
		private const string		NodeCutDown2					= "CutDown2";
		private const string		NodeCutDown3					= "CutDown3";

		/// <summary>
		/// Gradation entries in the order they were appended; an entry's position is the value
		/// GetColor expects after casting SoundGradation43RT to int. The list is created once with
		/// the object and is never reassigned, only emptied, appended to or replaced in place.
		/// </summary>
		private List<NX43RTSoundGradationData>	_Items			= new List<NX43RTSoundGradationData>();

		/// <summary>
		/// constructor
		/// </summary>
		public NX43RTSoundGradationList()
		{
			// Init is the only setup step, so a new list starts with no entries;
			// InitSoundGradation or LoadFromXML must run before GetColor can return anything but
			// White.
			Init();
		}

		/// <summary>
		/// initialize
		/// </summary>
		private void Init()
		{
			// Reuses the public Clear so that construction and a later reset leave the list in the
			// same empty state, with Count at 0.
			Clear();
		}

		/// <summary>
		/// Initialize SoundGradation
		/// </summary>
		public void InitSoundGradation()
		{
			// SoundGradation1
			NX43RTSoundGradationData	item					= new NX43RTSoundGradationData();
			// Ten base colours that the channel groups and RT1 band groups below take in turn by
			// index. The index wraps from 9 back to 0, so these ten colours repeat across any
			// group longer than ten entries.
			Color[]						mainClr					= new Color[]{ Color.FromArgb(207,   0, 159),
																			   Color.FromArgb(  0,  24, 255),
																			   Color.FromArgb(  0, 168,   0),
																			   Color.FromArgb(155, 124, 182), 
																			   Color.FromArgb(  0, 167, 219), 
																			   Color.FromArgb(198,   0, 148),
																			   Color.FromArgb(242,  67,   0),
																			   Color.FromArgb( 33,  41, 107),
																			   Color.FromArgb(102,   0,   0),
																			   Color.FromArgb(255,   0, 255)
																			 };
			// Ten base colours used only by the RT2 groups, cycled 0 to 9 exactly as mainClr is
			// for RT1. The same band position in RT1 and RT2 therefore gets the matching entry of
			// a different array; for example RT1_Oct1_1k takes mainClr[0] while RT2_Oct1_1k takes
			// averageClr[0].
			Color[]						averageClr				= new Color[]{ Color.FromArgb(255, 102, 220),
																			   Color.FromArgb(102, 116, 255),
																			   Color.FromArgb( 66, 255,  66),
																			   Color.FromArgb(180, 157, 200),
																			   Color.FromArgb(102, 219, 255),
																			   Color.FromArgb(255, 102, 216),
																			   Color.FromArgb(255, 136,  91),
																			   Color.FromArgb(138, 147, 219),
																			   Color.FromArgb(255,  87,  87),
																			   Color.FromArgb(255, 102, 220)
																			 };
			// Five colours, each used once: indices 0 to 3 go to the LAF entry of Main, Sub1, Sub2
			// and Sub3 in that order, and index 4 goes to the single POA entry.
			Color[]						subClr					= new Color[]{ Color.FromArgb(0, 24, 255),
																			   Color.FromArgb(207, 0, 159),
																			   Color.FromArgb(0, 168, 0),
																			   Color.FromArgb(255, 127,  80),
																			   Color.FromArgb(207, 160, 159)
																			 };

			
			// Main channel group, 14 entries: LAF first with its own colour from subClr, then 13
			// kinds that walk mainClr from index 0 and wrap after 9, so LAeq_mov gets mainClr[9]
			// and LApeak, LAIeq and LAtm5 restart at 0, 1 and 2. Color.FromArgb(255, c) stores
			// each colour with alpha 255, fully opaque, whatever alpha c carries.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAF,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, subClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAE,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmax,		DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmin,		DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN1,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN2,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN3,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN4,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN5,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[8])));
			// Tenth mainClr step on Main lands on the last index, 9; the next entry wraps to 0.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq_mov,		DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[9])));
			// LApeak is the eleventh step (index 10 mod 10 = 0), so on Main it gets the same
			// colour as LAeq.
			item.Add(new NX43RTSoundGradationItem(DataKind.LApeak,		DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAIeq,			DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAtm5,		DataAdditionKind.Main,	SoundChannelRT.Main, Color.FromArgb(255, mainClr[2])));


			// Sub1 group: the mainClr walk continues from where Main stopped instead of
			// restarting. Counting the 13 non-LAF Main entries as steps 0 to 12, Sub1's LAeq is
			// step 13, and 13 mod 10 = 3. This offsets the same kind on different channels; LAeq
			// is mainClr[0] on Main but mainClr[3] on Sub1.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAF,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, subClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAE,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmax,		DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmin,		DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN1,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN2,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN3,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[9])));
			// Wrap point for Sub1: LN3 took index 9, so LN4 goes back to mainClr[0].
			item.Add(new NX43RTSoundGradationItem(DataKind.LN4,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN5,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq_mov,		DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LApeak,		DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAIeq,			DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAtm5,		DataAdditionKind.Sub1,	SoundChannelRT.Sub1, Color.FromArgb(255, mainClr[5])));

			// Sub2 group continues the same walk: Sub1 ended on mainClr[5], so Sub2 starts LAeq at
			// mainClr[6] and wraps once LAFmin has taken index 9.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAF,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, subClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAE,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmax,		DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmin,		DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[9])));
			// LN1 on Sub2 is where this group's walk wraps from 9 back to 0.
			item.Add(new NX43RTSoundGradationItem(DataKind.LN1,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN2,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN3,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN4,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN5,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq_mov,		DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LApeak,		DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAIeq,			DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAtm5,		DataAdditionKind.Sub2,	SoundChannelRT.Sub2, Color.FromArgb(255, mainClr[8])));

			// Sub3 group continues from Sub2's last index, 8, so LAeq takes mainClr[9] and LAE
			// wraps to 0. Unlike the other three channels, LApeak and LAIeq are added before
			// LAeq_mov here, so LApeak gets index 8, LAIeq 9, LAeq_mov 0 and LAtm5 1.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAF,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, subClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAE,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmax,		DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAFmin,		DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN1,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN2,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN3,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN4,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LN5,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LApeak,		DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.LAIeq,			DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[9])));
			// LAeq_mov takes index 0 here because it follows LAIeq in this group; in the Main,
			// Sub1 and Sub2 groups it comes before LApeak and gets a different step.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAeq_mov,		DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[0])));
			// Sub3 ends the channel walk on mainClr[1]; the band groups that follow do not
			// continue from here but restart at 0.
			item.Add(new NX43RTSoundGradationItem(DataKind.LAtm5,		DataAdditionKind.Sub3,	SoundChannelRT.Sub3, Color.FromArgb(255, mainClr[1])));


			// Single POA entry on the Band channel and the only user of subClr apart from the four
			// LAF entries; its addition kind is POA rather than a channel value.
			item.Add(new NX43RTSoundGradationItem(DataKind.POA,			DataAdditionKind.POA,	SoundChannelRT.Band, Color.FromArgb(255, subClr[4])));

			// RT1 octave group: 15 band entries all under DataKind.RT1_oct1, told apart only by
			// their addition kind. The mainClr walk restarts at index 0 here and wraps once, so
			// entries 11 to 15 (1k to 16k) reuse indices 0 to 4.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_1,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_2,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_4,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_8,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_16,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_31_5,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_63,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_125,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_250,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_500,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[9])));
			// First wrap in this group: 1k is the eleventh entry, index 10 mod 10 = 0, the same
			// colour as the 1 band.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_1k,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_2k,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_4k,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_8k,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct1,		DataAdditionKind.RT1_Oct1_16k,	SoundChannelRT.Band, Color.FromArgb(255, mainClr[4])));

			// RT1 third-octave group: 44 entries under DataKind.RT1_oct3, restarting mainClr at 0.
			// With ten colours the cycle runs four full times over the first 40 entries and
			// partway through a fifth, so the last entry, 20k, is entry 44 at index 43 mod 10 = 3.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_1,			SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_1_25,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_1_6,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_2,			SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_2_5,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_3_15,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_4,			SoundChannelRT.Band, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_5,			SoundChannelRT.Band, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_6_3,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_8,			SoundChannelRT.Band, Color.FromArgb(255, mainClr[9])));
			// Every tenth entry wraps back to mainClr[0]: here at 10, and again at 100, 1k and
			// 10k.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_10,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_12_5,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_16,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_20,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_25,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_31_5,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_40,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_50,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_63,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_80,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_100,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_125,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_160,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_200,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_250,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_315,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_400,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_500,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_630,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_800,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[9])));
			// 1k is entry 31 (index 30), so it takes mainClr[0], the same colour as 1k in the RT1
			// octave group, which is also index 0 there.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_1k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_1_25k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_1_6k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_2k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_2_5k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_3_15k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_4k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_5k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_6_3k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_8k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_10k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_12_5k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_16k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT1_oct3,		DataAdditionKind.RT1_Oct3_20k,		SoundChannelRT.Band, Color.FromArgb(255, mainClr[3])));

			// RT2 octave group mirrors the RT1 octave group entry for entry, with the same 15
			// addition kinds in the same order and the same index pattern, 0 to 9 then 0 to 4, but
			// drawn from averageClr instead of mainClr.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_1,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_2,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_4,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_8,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_16,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_31_5,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_63,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_125,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_250,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_500,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[9])));
			// Wrap point as in RT1: 1k is the eleventh entry and takes averageClr[0].
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_1k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_2k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_4k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_8k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct1,		DataAdditionKind.RT2_Oct1_16k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[4])));

			// RT2 third-octave group mirrors RT1_oct3: 44 entries under DataKind.RT2_oct3,
			// averageClr indices cycling 0 to 9 four full times and then 0 to 3.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_1,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_1_25,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_1_6,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_2,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_2_5,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_3_15,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_4,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_5,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_6_3,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_8,			SoundChannelRT.Band, Color.FromArgb(255, averageClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_10,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_12_5,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_16,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_20,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_25,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_31_5,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_40,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_50,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_63,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_80,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_100,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_125,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_160,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_200,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_250,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_315,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_400,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_500,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_630,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_800,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_1k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_1_25k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_1_6k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_2k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_2_5k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[4])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_3_15k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[5])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_4k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[6])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_5k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[7])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_6_3k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[8])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_8k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[9])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_10k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[0])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_12_5k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[1])));
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_16k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[2])));
			// Last RT2 entry, index 43 mod 10 = 3, so averageClr[3]; this completes the table.
			item.Add(new NX43RTSoundGradationItem(DataKind.RT2_oct3,		DataAdditionKind.RT2_Oct3_20k,		SoundChannelRT.Band, Color.FromArgb(255, averageClr[3])));


			// Everything above goes into one NX43RTSoundGradationData, 175 entries in all (four
			// channel groups of 14, one POA, and 15 plus 44 for each of RT1 and RT2), which is
			// appended as a single new list entry. The list is not cleared first, so each call
			// adds another full copy at the index equal to Count before the call; on a freshly
			// constructed list that is index 0.
			_Items.Add(item);
		}

		/// <summary>
		/// all data clear
		/// </summary>
		public void Clear()
		{
			// Drops every gradation entry; afterwards Count is 0 and GetColor returns White for
			// every gradation until new entries are appended, which then start again at index 0.
			_Items.Clear();
		}

		/// <summary>
		/// get color
		/// </summary>
		/// <param name="gradation"></param>
		/// <param name="kind"></param>
		/// <param name="addKind"></param>
		/// <returns></returns>
		public Color GetColor(SoundGradation43RT gradation, DataKind kind, DataAdditionKind addKind)
		{
			// The enum value is used directly as the list position, so a gradation resolves only
			// if an entry was appended at that index. For example, with two entries loaded, values
			// 0 and 1 resolve, while 2 or more fall through to White.
			int grad = (int)gradation;
			// Only the upper end is checked: a value below zero reaches the list indexer, which
			// throws ArgumentOutOfRangeException, so callers must pass non-negative gradations.
			if (grad >= _Items.Count)
			{
				// White is the fallback for a gradation with no entry, which covers every
				// gradation while the list is empty.
				return Color.White;
			}

			// NX43RTSoundGradationData.GetColor decides the match on kind and addKind and what is
			// returned when nothing matches; this method only picks the entry.
			return _Items[grad].GetColor(kind, addKind);
		}

		/// <summary>
		/// get count
		/// </summary>
		public int Count
		{
			// Number of gradation entries, which is also one past the highest gradation value
			// GetColor can resolve.
			get{ return _Items.Count; }
		}

		/// <summary>
		/// get/set NX43RTSoundGradationData at index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public NX43RTSoundGradationData this[int index]
		{
			get
			{
				// Indexes the list directly with no range check of its own, so an index outside 0
				// to Count-1 throws ArgumentOutOfRangeException from List<T>.
				return _Items[index];
			}
			set
			{
				// Replaces the entry in place without changing Count, so the gradation value that
				// maps to this index now resolves through the new object.
				_Items[index] = value;
			}
		}

		/// <summary>
		/// [API]
		/// Importing from XML
		/// </summary>
		/// <param name="nav"></param>
		/// <param name="count"></param>
		public void LoadFromXML(XPathNavigator nav, int count)
		{
			// Builds a fresh data object for one gradation and passes nav and count to its own
			// LoadFromXML unchanged; how count is used is decided there. Any exception from
			// creating or loading the entry is caught here and not passed to the caller, so
			// comparing Count before and after the call shows whether an entry was added.
			try
			{
				NX43RTSoundGradationData	item		= new NX43RTSoundGradationData();
				item.LoadFromXML(nav, count);
				// Reached only when loading did not throw, so a failed load leaves the list as it
				// was, and the next successful load takes the index this one would have had.
				_Items.Add(item);
			}
			catch
			{
			}
		}
	}
}
