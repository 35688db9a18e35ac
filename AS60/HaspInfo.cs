/*
 * Holds the license state as a single shared instance and turns its HaspState flag value into
 * per-feature yes/no answers. Each property tests one flag with a bitwise AND. When the AS60 flag
 * is clear, DemoMode is true, and in that case the individual feature properties also report true.
 * VX55RT is the exception: it requires all four flags and ignores demo mode. FeatureId maps each
 * of the four flags to a fixed number.
 */
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60
{
	internal class HaspInfo
	{
		#region フィールド

		/// <summary>
		/// Created when the type is initialised, so the null check in Instance() only matters if
		/// this field is cleared.
		/// </summary>
		private static HaspInfo _Instance = new HaspInfo();
		private Dictionary<HaspState, int> _FeatureId;
		private HaspState _State;

		#endregion

		#region コンストラクタ

		private HaspInfo()
		{
			Clear();
			_FeatureId = new Dictionary<HaspState, int>();
			_FeatureId.Add(HaspState.AS60, 1);
			_FeatureId.Add(HaspState.Sound, 2);
			_FeatureId.Add(HaspState.AS60RT, 3);
			_FeatureId.Add(HaspState.AS60VM, 4);
		}

		#endregion

		#region メソッド

		public static HaspInfo Instance()
		{
			if (null == _Instance)
			{
				_Instance = new HaspInfo();
			}

			return _Instance;
		}

		public void Clear()
		{
			// Clearing to zero removes every flag, so DemoMode becomes true.
			_State = (HaspState)0;
		}

		#endregion

		#region プロパティ

		public HaspState State
		{
			get { return _State; }
			set { _State = value; }
		}

		public bool DemoMode
		{
			get { return ((_State & HaspState.AS60) == 0); }
		}

		public bool As60BasicMode
		{
			get
			{
				// Evaluates to true whether or not the AS60 flag is set, since demo mode covers
				// the case where it is clear.
				return ((_State & HaspState.AS60) != 0) || DemoMode;
			}
		}
		public bool SoundMode
		{
			get { return ((_State & HaspState.Sound) != 0) || DemoMode; }
		}
		public bool AS60RT
		{
			get { return ((_State & HaspState.AS60RT) != 0) || DemoMode; }
		}
		public bool AS60VM
		{
			get { return ((_State & HaspState.AS60VM) != 0) || DemoMode; }
		}

		public bool VX55RT
		{
			get
			{
				return ((_State & HaspState.AS60) != 0)
					&& ((_State & HaspState.Sound) != 0)
					&& ((_State & HaspState.AS60RT) != 0)
					&& ((_State & HaspState.AS60VM) != 0)
					;
			}
		}

		public Dictionary<HaspState, int> FeatureId
		{
			get { return _FeatureId; }
		}

		#endregion
	}
}
