/*
 * Holds the program's display name as a fixed string.
 */
namespace IxmeRia.Properties
{
    internal static class Resources
    {
        internal static string AppName
        {
            get { return "Boom3D"; }
        }
    }
}
