/*
 * Message, current item name and 1-based step index for one update progress event.
 */
using System;

namespace Lormezo.Core.Updater
{
    public class UpdateProgressEventArgs : EventArgs
    {
        public string ProgressMessage { get; set; }
        public string ProgressItem { get; set; }
        public int ItemIndex { get; set; }
    }
}
