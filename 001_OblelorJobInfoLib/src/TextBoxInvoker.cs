using System.Windows.Forms;

namespace Oblelor.JobInfoLib
{
	/// <summary>
	/// テキストボックス入力通知イベントハンドラ（ロットスキャン入力）
	/// </summary>
	/// <param name="textBox">入力されたテキストボックス</param>
	/// <param name="text">入力文字列</param>
	public delegate void TextBoxInvoker(TextBox textBox, string text);
}
