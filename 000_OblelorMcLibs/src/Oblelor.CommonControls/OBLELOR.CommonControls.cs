namespace OBLELOR.CommonControls
{
    // The upper-case namespace that 004 names in an alias (using CS = OBLELOR.CommonControls;)
    // without using a type of it. A namespace without a type does not reach a referencing
    // assembly, so it holds this one marker.
    internal static class NamespaceMarker
    {
    }
}
