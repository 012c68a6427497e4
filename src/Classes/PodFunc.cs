/*
 * Converts an int to its PodCommand name or value; GetName returns null for undefined values.
 */
using System;

namespace windows_podutility.Classes
{
    public class PodFunc
    {
        public static string GetEnumNameFromValue(int value) => Enum.GetName(typeof(PodCommand), value);
        public static PodCommand GetEnumValueFromInt(int value) => (PodCommand)Enum.ToObject(typeof(PodCommand), value);
    }
}
