// Stand-in for the SRDebugger types that the project's copied service interfaces (src/SRDebugger) name:
// PinAlignment, BugReport, CircularBuffer<T>, IConsoleService.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SRDebugger
{
    public enum PinAlignment
    {
        TopLeft,
    }

    public class BugReport
    {
    }

    // Keeps the last Capacity items; pushing onto a full buffer drops the oldest.
    public class CircularBuffer<T> : IEnumerable<T>
    {
        private readonly T[] items;
        private int start;

        public CircularBuffer(int capacity)
        {
            items = new T[capacity];
        }

        public int Count { get; private set; }

        public T this[int index] =>
            index >= 0 && index < Count ? items[(start + index) % items.Length] : throw new ArgumentOutOfRangeException(nameof(index));

        public IEnumerator<T> GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace SRDebugger.Services
{
    public interface IConsoleService
    {
    }
}
