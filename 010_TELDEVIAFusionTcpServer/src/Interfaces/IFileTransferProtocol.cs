/*
 * Describes a file transfer a protocol requests after Execute: its direction, the file paths and,
 * for receiving, the byte count that ends it.
 */
using System.Collections.Generic;

namespace TELDEVIA.Fusion.TcpServer.Interfaces
{
    public enum FileTransferType
    {
        Send,
        Receive
    }

    public interface IFileTransferProtocol
    {
        int ExpectedBytes { get; }
        bool TransferFile { get; }
        List<string> GetFilePaths();
        FileTransferType Type { get; }
    }
}
