namespace Oblelor.SocketLibs
{
    /// <summary>Hands a line of log text to the host (e.g. a message window).</summary>
    public delegate void SetTextInvoker(string text);
}
