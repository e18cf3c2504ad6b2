/*
 * Base for socket operations that move data; it adds the protocol object they use and the
 * SocketError they report.
 */
using System.Net.Sockets;


namespace QFramework
{
    public abstract class AsyncIOOperation : AsyncSocketOperation
    {
        protected AsyncIOOperation(Socket socket, IProtocol protocol)
            : base(socket)
        {
            Protocol = protocol;
        }

        /// <summary>
        /// Set only by the constructor; subclasses can read it but not replace it.
        /// </summary>
        protected IProtocol Protocol { private set; get; }

        public SocketError Error { get; protected set; }
    }
}
