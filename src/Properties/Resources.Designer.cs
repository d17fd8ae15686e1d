namespace ELVELIA.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("ELVELIA.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap arrow_left_blue
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_left_blue");
            }
        }

        internal static System.Drawing.Bitmap arrow_right_blue
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_right_blue");
            }
        }

        internal static System.Drawing.Bitmap chart_pie2
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("chart_pie2");
            }
        }

        internal static System.Drawing.Bitmap cpu_flash
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("cpu_flash");
            }
        }

        internal static System.Drawing.Bitmap delete
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("delete");
            }
        }

        internal static System.Drawing.Bitmap edit
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("edit");
            }
        }

        internal static System.Drawing.Bitmap flash_red
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("flash_red");
            }
        }

        internal static System.Drawing.Bitmap flash_yellow_add
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("flash_yellow_add");
            }
        }

        internal static System.Drawing.Bitmap flash_yellow_delete
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("flash_yellow_delete");
            }
        }

        internal static System.Drawing.Bitmap flash_yellow_edit
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("flash_yellow_edit");
            }
        }

        internal static System.Drawing.Bitmap flash_yellow_floppy_disk
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("flash_yellow_floppy_disk");
            }
        }

        internal static System.Drawing.Bitmap flash_yellow_gearwheel
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("flash_yellow_gearwheel");
            }
        }

        internal static System.Drawing.Bitmap floppy_disk
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("floppy_disk");
            }
        }

        internal static System.Drawing.Bitmap folder_new
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("folder_new");
            }
        }

        internal static System.Drawing.Bitmap folder_view
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("folder_view");
            }
        }

        internal static System.Drawing.Bitmap preferences_floppy_disk
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("preferences_floppy_disk");
            }
        }

        internal static System.Drawing.Bitmap preferences_gearwheel
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("preferences_gearwheel");
            }
        }

        internal static System.Drawing.Bitmap refresh
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh");
            }
        }
    }
}
