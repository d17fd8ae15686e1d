using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELVELIA.Wizard
{
    /// <summary>
    /// One page of a Wizard. The wizard raises its events; only one page is visible at a time.
    /// </summary>
    [Designer(typeof(WizardPageDesigner))]
    public class WizardPage : Panel
    {
        private bool _isFinishPage = false;

        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;
        public event EventHandler ShowFromNext;

        /// <summary>
        /// Next on a finish page closes the wizard's form instead of moving on.
        /// </summary>
        public bool IsFinishPage
        {
            get { return _isFinishPage; }
            set { _isFinishPage = value; }
        }

        internal void OnCloseFromNext(PageEventArgs e)
        {
            if (CloseFromNext != null)
                CloseFromNext(this, e);
        }

        internal void OnCloseFromBack(PageEventArgs e)
        {
            if (CloseFromBack != null)
                CloseFromBack(this, e);
        }

        internal void OnShowFromNext()
        {
            if (ShowFromNext != null)
                ShowFromNext(this, EventArgs.Empty);
        }
    }
}
