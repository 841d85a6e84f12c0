namespace cardmaker2012.Properties
{
    // The program's resources: the icon of its three windows, a blank placeholder embedded in the build.
    internal class Resources
    {
        internal static System.Drawing.Icon cardmaker2012
        {
            get { return new System.Drawing.Icon(typeof(Resources).Assembly.GetManifestResourceStream("cardmaker2012.ico")); }
        }
    }
}
