using System.Reflection;

namespace Jalvenor.Tests
{
    // The forms keep their controls and state in private fields, as the designer writes them.
    static class Private
    {
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}
