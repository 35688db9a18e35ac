using System.Drawing;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// プロジェクト設定の表で使う、無効にできるボタンの列
	/// </summary>
	public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
	{
		/// <summary>
		/// Every row gets a cell that can be turned off. FormProjectInfo casts these cells to
		/// DataGridViewDisableButtonCell.
		/// </summary>
		public DataGridViewDisableButtonColumn()
		{
			this.CellTemplate = new DataGridViewDisableButtonCell();
		}
	}

	/// <summary>
	/// 無効にできるボタンのセル: 無効の間は灰色の文字で描かれる(クリックの扱いは呼び出し側が Enabled を見て決める)
	/// </summary>
	public class DataGridViewDisableButtonCell : DataGridViewButtonCell
	{
		private bool _Enabled = true;

		/// <summary>
		/// 有効/無効
		/// </summary>
		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		/// <summary>
		/// The grid creates row cells by cloning the column template. Without copying Enabled,
		/// every cloned cell would fall back to true.
		/// </summary>
		public override object Clone()
		{
			DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
			cell.Enabled = this.Enabled;
			return cell;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (_Enabled)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
					cellStyle, advancedBorderStyle, paintParts);
				return;
			}

			// 無効: 背景と枠、灰色のボタンと文字
			using (SolidBrush back = new SolidBrush(cellStyle.BackColor))
			{
				graphics.FillRectangle(back, cellBounds);
			}
			PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

			Rectangle button = cellBounds;
			Rectangle border = BorderWidths(advancedBorderStyle);
			// The button sits inside the border with a 1-pixel margin. A 50x22 cell with a 1-pixel
			// border on each side gives a 46x18 button at offset 2,2.
			button.X += border.X + 1;
			button.Y += border.Y + 1;
			button.Width -= border.X + border.Width + 2;
			button.Height -= border.Y + border.Height + 2;
			graphics.FillRectangle(SystemBrushes.Control, button);
			// DrawRectangle covers width + 1 pixels, hence the - 1.
			graphics.DrawRectangle(SystemPens.ControlDark, button.X, button.Y, button.Width - 1, button.Height - 1);
			if (formattedValue is string)
			{
				TextRenderer.DrawText(graphics, (string)formattedValue, cellStyle.Font, button, SystemColors.GrayText);
			}
		}
	}
}
