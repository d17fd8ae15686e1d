using System;

namespace ELVELIA.Wizard
{
    public delegate void PageEventHandler(object sender, PageEventArgs e);

    /// <summary>
    /// Carries the page the wizard moves to; a CloseFromNext/CloseFromBack handler may set Page
    /// to another page to change the way.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        private WizardPage _page;

        public PageEventArgs(WizardPage page)
        {
            _page = page;
        }

        public WizardPage Page
        {
            get { return _page; }
            set { _page = value; }
        }
    }
}
