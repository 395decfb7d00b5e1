using Oblelor.ReVectors;

namespace Oblelor.JobInfoLib
{
	/// <summary>
	/// ペア選択イベントハンドラ
	/// </summary>
	/// <param name="pairname">ペア名</param>
	/// <param name="layno">レイヤ番号</param>
	public delegate void PairSelectEvent(string pairname, int layno);
	/// <summary>
	/// Same as PairSelectEvent with an extra string and an untyped payload passed through to the
	/// handler.
	/// </summary>
	public delegate void PairSelectEventEx(string pairname, int layno, string bcd, object obj);
	/// <summary>
	/// nextPage tells the handler whether the selection applies to the following page.
	/// </summary>
	public delegate void PairSelectEventNext(string pairname, int layno, bool nextPage);

	/// <summary>
	/// Overflow画面で「次画面で選択」イベントハンドラ
	/// </summary>
	/// <param name="param">Overflowパラメータ</param>
	public delegate void OvfSelectEvent(PairingParameter param);

	/// <summary>
	/// Data面選択イベントハンドラ
	/// </summary>
	public delegate void DataFaceSelectEvent(int face);

	/// <summary>
	/// エラーイベントハンドラ
	/// </summary>
	/// <param name="msg">エラーメッセージ</param>
	public delegate void JobWinErrorEvent(string msg);

}
