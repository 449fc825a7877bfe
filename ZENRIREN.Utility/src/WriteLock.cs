/*
 * Gives a disposable type whose Dispose does nothing at all.
 */
using System;

namespace ZENRIREN.Utility
{
    public class WriteLock : IDisposable
    {
        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion
    }
}
