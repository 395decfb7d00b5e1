namespace Oblelor.McLibs
{
    /// <summary>
    /// 機械環境設定の共通定義
    /// </summary>
    public class OblelorEnvParamCommon
    {
        /// <summary>機械（表面・裏面）の数</summary>
        public const int NumOfMachines = 2;

        /// <summary>機械番号 (0:表面, 1:裏面) が範囲内なら true</summary>
        public static bool IsMachineIdxOK(int idx)
        {
            return 0 <= idx && idx < NumOfMachines;
        }
    }
}
