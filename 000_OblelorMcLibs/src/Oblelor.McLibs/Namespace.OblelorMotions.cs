namespace Oblelor.McLibs.OblelorMotions
{
    /// <summary>
    /// 名前空間を他のアセンブリから参照できるようにするための型（この部分で使われる型は無い）。
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
