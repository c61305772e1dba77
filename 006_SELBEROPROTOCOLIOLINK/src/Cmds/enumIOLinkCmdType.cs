using CWIoLinkCommunication;

namespace SELBERO.PROTOCOL.IOLINK.Cmds
{
    /// <summary>
    /// Gibt an, welche Kommandos unterstützt werden
    /// </summary>
    public enum enumIOLinkCmdType
    {
        /// <summary>
        /// Lesen eines Device Parameters, ein Schreiben in den  Device Parameter oder Lesen der Identifikation
        /// </summary>
        ReadWrite,
        /// <summary>
        /// Lesen eines Process Data Indexes
        /// </summary>
        ProcessData
    }
}
