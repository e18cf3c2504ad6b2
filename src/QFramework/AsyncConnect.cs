/*
 * Runs a socket connect as an enumerator that is stepped repeatedly. It calls BeginConnect, yields
 * null each step until the IAsyncResult completes, then calls EndConnect and raises Completed once
 * with the outcome. A failure at either call is stored in Exception and reported as false, which
 * IsSuccessful also reflects. Dispose ends a connect that is still pending.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;


namespace QFramework
{
    public sealed class AsyncConnect : AsyncSocketOperation
    {
        private readonly EndPoint mEndPoint;

        public AsyncConnect(Socket socket, EndPoint endPoint)
            : base(socket)
        {
            mEndPoint = endPoint;
        }

        public event ConnectedCallback Completed;

        public override bool IsSuccessful
        {
            get { return IsCompleted && Exception == null; }
        }

        /// <summary>
        /// EndConnect blocks until the pending connect finishes; errors are swallowed so that
        /// disposing does not throw.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (ar != null && !ar.IsCompleted)
                {
                    socket.EndConnect(ar);
                }
            }
            catch { }
        }

        protected override IEnumerator GetEnumerator()
        {
            /// 进行connect请求
            try
            {
                ar = socket.BeginConnect(mEndPoint, null, null);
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
                // Yielding null lets the caller poll again on its next step instead of blocking
                // the thread.
                yield return null;
            }

            /// 结束connect过程
            try
            {
                socket.EndConnect(ar);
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

        private void OnCompleted(bool success, Exception exception)
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            var handler = Completed;
            if (handler != null)
            {
                handler(success, exception);
            }
        }
    }
}
