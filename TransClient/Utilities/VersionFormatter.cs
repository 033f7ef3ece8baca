using System.Reflection;

namespace TransClient.Utilities
{
    public class VersionFormatter
    {
        public static string GetFormattedVersion()
        {
            var assemblyName = Assembly.GetExecutingAssembly().GetName().Version;

            return $"{assemblyName.Major}.{assemblyName.Minor}.{assemblyName.Build}";
        }
    }
}
