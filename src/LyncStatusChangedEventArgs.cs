/*
 * Carries one flag, set at construction and changeable afterwards, saying whether Lync is
 * available.
 */
using System;

namespace ObnoNix
{
    public class LyncStatusChangedEventArgs : EventArgs
    {
        private bool lyncAvailable;

        public LyncStatusChangedEventArgs(bool lyncAvailable)
        {
            this.lyncAvailable = lyncAvailable;
        }

        public bool LyncAvailable
        {
            get { return lyncAvailable; }
            set { lyncAvailable = value; }
        }
    }
}
