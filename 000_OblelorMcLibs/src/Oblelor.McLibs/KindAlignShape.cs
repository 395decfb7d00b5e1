namespace Oblelor.McLibs
{
    /// <summary>
    /// How the align marks of a view are shown; Merge: the marks of all shapes together in one view
    /// (MarkDisplayMatrix).
    /// </summary>
    public enum KindAlignShape
    {
        Merge
    }
}
