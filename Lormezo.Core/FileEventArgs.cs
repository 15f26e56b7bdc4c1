/*
 * Event arguments that carry a single settable Id string and nothing else.
 */
using System;

namespace Lormezo.Core
{
    public class FileEventArgs : EventArgs
    {
        public string Id { get; set; }
    }
}
