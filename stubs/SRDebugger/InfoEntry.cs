// Stand-in for SRDebugger.InfoEntry: one System Information row, its value read when asked.
using System;

namespace SRDebugger
{
    public sealed class InfoEntry
    {
        /// <summary>
        /// Nothing here reads the getter back, unlike SRDebugger's InfoEntry, which calls it
        /// through a Value property.
        /// </summary>
        private readonly Func<object> valueGetter;

        private InfoEntry(string title, Func<object> valueGetter, bool isPrivate)
        {
            Title = title;
            this.valueGetter = valueGetter;
            IsPrivate = isPrivate;
        }

        public string Title { get; }

        public bool IsPrivate { get; }

        public static InfoEntry Create(string name, Func<object> getter, bool isPrivate = false) => new InfoEntry(name, getter, isPrivate);

        public static InfoEntry Create(string name, object value, bool isPrivate = false) => new InfoEntry(name, () => value, isPrivate);
    }
}
