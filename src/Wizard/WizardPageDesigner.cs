/*
 * Gives WizardPage controls a design-time "Remove Page" verb. The handler runs inside one designer
 * transaction. A page hosted in a Wizard is taken out of its Pages list and Controls and then
 * destroyed through the designer host, while any other page is just disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ELVELIA.Wizard
{
    public class WizardPageDesigner : ParentControlDesigner
    {
        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection Ret = new DesignerVerbCollection();
                Ret.Add(new DesignerVerb("Remove Page", new EventHandler(handleRemovePage)));
                return Ret;
            }
        }

        private void handleRemovePage(object sender, EventArgs e)
        {
            WizardPage Page = this.Control as WizardPage;
            IDesignerHost designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));

            DesignerTransaction transaction = designerHost.CreateTransaction("Remove Page");

            if (Page.Parent is Wizard)
            {
                Wizard Wiz = Page.Parent as Wizard;

                // The Changing and Changed notifications bracket the edit so the designer records
                // the Wizard's change. The page is destroyed only after the Wizard no longer
                // refers to it.
                changeService.OnComponentChanging(Wiz, null);
                Wiz.Pages.Remove(Page);
                Wiz.Controls.Remove(Page);
                changeService.OnComponentChanged(Wiz, null, null, null);

                designerHost.DestroyComponent(Page);
            }
            else
            {

                changeService.OnComponentChanging(Page, null);
                Page.Dispose();
                changeService.OnComponentChanged(Page, null, null, null);

            }

            transaction.Commit();
        }
    }
}
