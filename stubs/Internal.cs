// Stands in for Noah's internal Business API (Privevex.Noah.BusinessAPI.Internal), which can't be had.
using System;

namespace Privevex.Noah.BusinessAPI.Internal
{
    public class BusinessAPIInternal : BusinessAPI
    {
    }

    public static class LogAccess
    {
        // This machine's name
        public static readonly string computerName = Environment.MachineName;

        public static readonly string NOAH_Version = typeof(LogAccess).Assembly.GetName().Version.ToString();
    }
}
