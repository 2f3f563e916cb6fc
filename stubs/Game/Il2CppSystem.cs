// Stand-in for the IL2CPP copies of the .NET base library (Il2CppSystem) that the code calls.
using System.Globalization;

namespace Il2CppSystem.Collections.Generic
{
    public class List<T> : System.Collections.Generic.List<T> { }
}

namespace Il2CppSystem.Linq
{
    public static class Enumerable
    {
        public static T[] ToArray<T>(System.Collections.Generic.IEnumerable<T> source) => System.Linq.Enumerable.ToArray(source);
    }
}

namespace Il2CppSystem.Net.Http.Headers
{
    public static class Parser
    {
        /// <summary>Header integers: plain digits only, no sign or white space.</summary>
        public static class Int
        {
            public static bool TryParse(string value, out int result) =>
                int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out result);
        }
    }
}
