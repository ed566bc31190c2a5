using System;

namespace Ixlazo.ObjectModel
{
    /// <summary>
    /// 破棄のパターンを実装する抽象クラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="Dispose"/> の呼び出しでは <see cref="DisposeManagedResources"/> と <see cref="DisposeUnmanagedResources"/> を、
    /// デストラクタからは <see cref="DisposeUnmanagedResources"/> だけを、それぞれ 1 回だけ呼び出します。
    /// </remarks>
    public abstract class AbstractDisposable : IDisposable
    {
        /// <summary>
        /// 排他ロックに使用するオブジェクト。
        /// </summary>
        private readonly object _syncRoot = new object();

        /// <summary>
        /// デストラクタ。アンマネージリソースを破棄します。
        /// </summary>
        ~AbstractDisposable()
        {
            Dispose(false);
        }

        /// <summary>
        /// 排他ロックに使用するオブジェクトを取得します。
        /// </summary>
        protected object SyncRoot
        {
            get { return _syncRoot; }
        }

        /// <summary>
        /// 破棄されているかどうかを取得します。
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 破棄されていないことを確認します。
        /// </summary>
        /// <exception cref="ObjectDisposedException">破棄されている場合。</exception>
        protected void CheckUndisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        /// <summary>
        /// マネージリソースを破棄します。<see cref="Dispose"/> が呼び出された場合だけ呼び出されます。
        /// </summary>
        protected abstract void DisposeManagedResources();

        /// <summary>
        /// アンマネージリソースを破棄します。デストラクタからも呼び出されます。
        /// </summary>
        protected abstract void DisposeUnmanagedResources();

        /// <summary>
        /// リソースを 1 回だけ破棄します。
        /// </summary>
        /// <param name="disposing"><see cref="Dispose"/> から呼び出された場合は true。</param>
        private void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                if (IsDisposed)
                {
                    return;
                }
                IsDisposed = true;
            }
            if (disposing)
            {
                DisposeManagedResources();
            }
            DisposeUnmanagedResources();
        }
    }
}
