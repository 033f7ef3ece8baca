using System.Reflection;

namespace TransClient.Utilities
{
    public class VersionFormatter
    {
        public static string GetFormattedVersion()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;

            return $"{version.Major}.{version.Minor}.{version.Build}";
        }
    }
}
