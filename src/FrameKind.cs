namespace AlvaVio.MasterOpc.Common
{
    /// <summary>
    /// Direction of a logged frame, as seen from the driver, for ILogging.AddFrame.
    /// </summary>
    public enum FrameKind
    {
        /// <summary>
        /// Кадр передается драйвером
        /// </summary>
        Send,

        /// <summary>
        /// Кадр принимается драйвером
        /// </summary>
        Receive
    }
}
