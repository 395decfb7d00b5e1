namespace Oblelor.SocketLibs
{
    /// <summary>Connection settings of an OblelorSocket. The parts only create it and keep it; no setting is read.</summary>
    public class OblelorSocketParameter
    {
    }
}
