namespace VeldeRel.Properties
{
    /// <summary>
    /// The add-in's images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("VeldeRel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AdvancedQuota
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AdvancedQuota"); }
        }

        internal static global::System.Drawing.Bitmap ClientSettings
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ClientSettings"); }
        }

        internal static global::System.Drawing.Bitmap blockPorts
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("blockPorts"); }
        }

        internal static global::System.Drawing.Bitmap BYpassAppli32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BYpassAppli32"); }
        }

        internal static global::System.Drawing.Bitmap BYpassAppli321
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BYpassAppli321"); }
        }

        internal static global::System.Drawing.Bitmap ShowWarning
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ShowWarning"); }
        }

        internal static global::System.Drawing.Bitmap download2_32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("download2_32"); }
        }

        internal static global::System.Drawing.Bitmap user3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("user3"); }
        }

        internal static global::System.Drawing.Bitmap computer32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("computer32"); }
        }

        internal static global::System.Drawing.Bitmap Mode
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Mode"); }
        }

        internal static global::System.Drawing.Bitmap _1324277711_sharemanager
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_1324277711_sharemanager"); }
        }

        internal static global::System.Drawing.Bitmap timer132
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("timer132"); }
        }
    }
}
