/*
 * Event data that hands one read-only completion percentage to progress event handlers.
 */
using System;

namespace AViD
{
    public class ProgressEventArgs : EventArgs
    {
        public readonly double PercentComplete;

        public ProgressEventArgs( double dblPercentComplete )
        {
            this.PercentComplete = dblPercentComplete;
        }
    }
}
