/*
 * Disconnects a socket with the same poll-until-done enumerator: BeginDisconnect, yield until
 * complete, EndDisconnect, then one Completed callback carrying success or the caught exception.
 * IsSuccessful is true only after completion with no stored exception.
 */
using System;
using System.Collections;
using System.Net.Sockets;

namespace QFramework
{
    public sealed class AsyncDisconnect : AsyncSocketOperation
    {
        public AsyncDisconnect(Socket socket) : base(socket) { }

        public override bool IsSuccessful
        {
            get { return IsCompleted && Exception == null; }
        }

        /// <summary>
        /// Finishes a still-pending disconnect by blocking in EndDisconnect; any exception is
        /// discarded.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (ar != null && !ar.IsCompleted)
                {
                    socket.EndDisconnect(ar);
                }
            }
            catch
            {
            }
        }

        protected override IEnumerator GetEnumerator()
        {
            /// 进行disconnect请求
            try
            {
                // Passing false means the socket is not reused for a new connection after
                // disconnecting.
                ar = socket.BeginDisconnect(false, null, null);
            }
            catch (Exception exc)
            {
                Exception = exc;
                OnCompleted(false, Exception);
                yield break;
            }

            /// 等等异步socket函数的结果返回
            while (!ar.IsCompleted)
            {
                yield return null;
            }

            /// 结束disconnect过程
            try
            {
                socket.EndDisconnect(ar);
            }
            catch (Exception exc)
            {
                Exception = exc;
                OnCompleted(false, Exception);
                yield break;
            }

            /// 完成并结束
            OnCompleted(true, Exception);
        }

        public event DisconnectedCallback Completed;

        private void OnCompleted(bool success, Exception exception)
        {
            // The local copy guards against the event being cleared between the check and the
            // invocation.
            var handler = Completed;
            if (handler != null)
            {
                handler(success, exception);
            }
        }
    }
}
