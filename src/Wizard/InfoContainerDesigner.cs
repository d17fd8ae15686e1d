/*
 * Design-time support for a container control that removes BackgroundImage from the property list
 * shown in the designer, after the base class has filtered it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ELVELIA.Wizard
{
	public class InfoContainerDesigner : System.Windows.Forms.Design.ParentControlDesigner
	{
		#region Methode für die System.Windows.Forms.Design.ParentControlDesigner-Klasse

		protected override void PreFilterProperties( IDictionary properties )
		{
			base.PreFilterProperties (properties);

			if (properties.Contains("BackgroundImage")) properties.Remove("BackgroundImage");
		}


		#endregion
	}
}
