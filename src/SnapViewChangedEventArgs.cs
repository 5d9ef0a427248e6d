/*
 * Carries one flag, changeable after construction, saying whether the view is in snap view.
 */
using System;

namespace ObnoNix
{
    public class SnapViewChangedEventArgs : EventArgs
    {
        private bool isInSnapView;

        public SnapViewChangedEventArgs(bool isInSnapView)
        {
            this.isInSnapView = isInSnapView;
        }

        public bool IsInSnapView
        {
            get { return isInSnapView; }
            set { isInSnapView = value; }
        }

    }
}
