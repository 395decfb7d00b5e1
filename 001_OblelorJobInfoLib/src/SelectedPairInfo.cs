using Oblelor.ReVectors;

namespace Oblelor.JobInfoLib
{
	/// <summary>
	/// Holds the currently selected pair; Pno of -1 with an empty Name means nothing is selected.
	/// </summary>
	public class SelectedPairInfo
	{
		/// <summary>
		/// ペア名
		/// </summary>
		public string Name;
		/// <summary>
		/// プロジェクト番号
		/// </summary>
		public int Pno;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SelectedPairInfo()
		{
			Init();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init()
		{
			Name = string.Empty;
			Pno = -1;
		}

	};
}
