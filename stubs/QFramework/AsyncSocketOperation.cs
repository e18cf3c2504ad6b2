// Stand-in for the QFramework socket base (AsyncSocketOperation, IProtocol, ConnectedCallback, DisconnectedCallback); the real kit is not available here.
using System;
using System.Collections;
using System.Net.Sockets;

namespace QFramework
{
	public interface IProtocol
	{
	}

	public delegate void ConnectedCallback(bool success, System.Exception exception);

	public delegate void DisconnectedCallback(bool success, System.Exception exception);

	/// <summary>
	/// A socket operation written as an iterator (GetEnumerator); each MoveNext steps it, and it is completed
	/// once the iterator has run to its end. Can be yielded from a coroutine.
	/// </summary>
	public abstract class AsyncSocketOperation : IEnumerator, IDisposable
	{
		protected readonly Socket socket;
		protected IAsyncResult ar;
		private IEnumerator m_steps;

		protected AsyncSocketOperation(Socket socket)
		{
			this.socket = socket;
		}

		public System.Exception Exception { get; protected set; }

		public bool IsCompleted { get; private set; }

		public abstract bool IsSuccessful { get; }

		public abstract void Dispose();

		protected abstract IEnumerator GetEnumerator();

		public bool MoveNext()
		{
			if (IsCompleted) return false;
			if (m_steps == null) m_steps = GetEnumerator();
			if (m_steps.MoveNext()) return true;
			IsCompleted = true;
			return false;
		}

		object IEnumerator.Current
		{
			get { return m_steps?.Current; }
		}

		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}
	}
}
