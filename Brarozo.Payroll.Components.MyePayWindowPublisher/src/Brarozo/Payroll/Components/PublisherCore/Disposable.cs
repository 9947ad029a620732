using System;

namespace Brarozo.Payroll.Components.PublisherCore
{
    /// <summary>
    /// Subclasses override Dispose(bool); disposedValue flips only on the first call, so repeated
    /// Dispose calls skip the body.
    /// </summary>
    public class Disposable : IDisposable
    {
        // To detect redundant calls
        protected bool disposedValue = false;

        public void Dispose()
        {
            Dispose(true);
        }

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }    
    }
}
