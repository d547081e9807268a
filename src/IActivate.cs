namespace TripLOAMobile
{
    /// <summary>
    ///  delegate to activate from panel control
    /// </summary>
    public delegate void Activate();

    /// <summary>
    /// delegate to dispose a panel control
    /// </summary>
    public delegate void Dispose();

    /// <summary>
    ///  delegate to free memory
    /// </summary>
    public delegate void delegateDispose();
}
