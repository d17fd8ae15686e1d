using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELVELIA.Wizard
{
    /// <summary>
    /// Shows one of its Pages at a time above a Back / Next / Cancel button row. Next and Back
    /// go to the neighbour in the page list unless the leaving page's CloseFromNext/CloseFromBack
    /// handler names another page. The buttons' Enabled states are the owner's to set: Next only
    /// enables Back, and Back enables Next and disables Back on the first page.
    /// </summary>
    public class Wizard : UserControl
    {
        private List<WizardPage> _pages = new List<WizardPage>();
        private WizardPage _activePage = null;

        private FlowLayoutPanel pnlButtons;
        private Button btnBack;
        private Button btnNext;
        private Button btnCancel;

        public Wizard()
        {
            btnBack = new Button();
            btnBack.Name = "btnBack";
            btnBack.Text = Common.GetLanguageText("Wizard", "ButtonBack", "< Zurück");
            btnBack.Enabled = false;
            btnBack.Margin = new Padding(3, 3, 0, 3);
            btnBack.Click += new EventHandler(btnBack_Click);

            btnNext = new Button();
            btnNext.Name = "btnNext";
            btnNext.Click += new EventHandler(btnNext_Click);

            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = Common.GetLanguageText("Wizard", "ButtonCancel", "Abbrechen");
            btnCancel.Margin = new Padding(9, 3, 9, 3);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            pnlButtons = new FlowLayoutPanel();
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 48;
            pnlButtons.Padding = new Padding(0, 10, 0, 0);
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnNext, btnBack });
            // Etched line between the page and the buttons.
            pnlButtons.Paint += delegate(object sender, PaintEventArgs e)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, pnlButtons.Width, 0);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, pnlButtons.Width, 1);
            };
            Controls.Add(pnlButtons);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<WizardPage> Pages
        {
            get { return _pages; }
        }

        public bool BackEnabled
        {
            get { return btnBack.Enabled; }
            set { btnBack.Enabled = value; }
        }

        public bool NextEnabled
        {
            get { return btnNext.Enabled; }
            set { btnNext.Enabled = value; }
        }

        public bool CancelEnabled
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }

        /// <summary>
        /// Shows the given page and raises its ShowFromNext, without asking the current page.
        /// </summary>
        public void NextTo(WizardPage page)
        {
            ActivatePage(page);
            page.OnShowFromNext();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_pages.Count > 0)
            {
                foreach (WizardPage page in _pages)
                    page.Visible = false;
                ActivatePage(_pages[0]);
            }
        }

        private void ActivatePage(WizardPage page)
        {
            if (_activePage != null)
                _activePage.Visible = false;
            _activePage = page;
            page.Visible = true;
            // In front of the button row, so the page's Fill docking leaves the row free.
            page.BringToFront();
            btnNext.Text = page.IsFinishPage
                ? Common.GetLanguageText("Wizard", "ButtonFinish", "Fertig stellen")
                : Common.GetLanguageText("Wizard", "ButtonNext", "Weiter >");
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            form.DialogResult = result;
            form.Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_activePage.IsFinishPage)
            {
                CloseForm(DialogResult.OK);
                return;
            }
            PageEventArgs args = new PageEventArgs(_pages[_pages.IndexOf(_activePage) + 1]);
            _activePage.OnCloseFromNext(args);
            ActivatePage(args.Page);
            btnBack.Enabled = true;
            _activePage.OnShowFromNext();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            PageEventArgs args = new PageEventArgs(_pages[_pages.IndexOf(_activePage) - 1]);
            _activePage.OnCloseFromBack(args);
            ActivatePage(args.Page);
            btnBack.Enabled = _pages.IndexOf(args.Page) > 0;
            btnNext.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }
    }
}
