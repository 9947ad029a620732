/*
 * A dispose-pattern base that only sets a protected flag on first disposal. Overrides of
 * Dispose(bool) can read disposedValue to skip repeat calls and release their own resources.
 */
using System;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class Disposable : IDisposable
    {
        protected bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Implements the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        #endregion
    }
}
