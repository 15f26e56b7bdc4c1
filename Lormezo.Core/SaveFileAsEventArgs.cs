/*
 * Event arguments that carry a single settable Filename string and nothing else.
 */
using System;


namespace Lormezo.Core
{
    public class SaveFileAsEventArgs : EventArgs
    {
        public string Filename {get;set;}

    }
}
