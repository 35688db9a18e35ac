/*
 * At construction, builds a lookup from each OutPutTextType value to the label
 * LabeledEnumAttribute.GetLabel returns for it.
 */
namespace Drameza.ELVERIX.AS60.DataProcess {
	using System.Collections.Generic;

	/// <summary>
	/// 表示される出力文字列を格納しておくクラスです。
	/// </summary>
	public class OutPutText {
		//---------------------

		/// <summary>
		/// メッセージ格納用です。
		/// </summary>
		protected Dictionary<OutPutTextType, string> _MessageText = new Dictionary<OutPutTextType, string>();

		// --------

		/// <summary>
		/// 表示される出力文字列を格納しておくクラスです。
		/// </summary>
		public OutPutText() {
			
			// Dictionary.Add throws if two enum names share a value, since GetValues then yields
			// that value twice.
			foreach (OutPutTextType Item in System.Enum.GetValues(typeof(OutPutTextType))) {
				string Work = LabeledEnumAttribute.GetLabel(Item);
				_MessageText.Add(Item, Work);
			}
		}

		// --------

		/// <summary>
		/// メッセージです。
		/// </summary>
		public Dictionary<OutPutTextType, string> OutputText {
			get { return _MessageText; }
			// Assigning replaces the whole dictionary, so the labels filled by the constructor are
			// no longer used.
			set { _MessageText = value; }
		}
	}
}
