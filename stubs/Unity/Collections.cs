// Stand-in for Unity.Collections: allocators, NativeArray and the fixed-size string the game's chat uses.
using System;
using System.Text;

namespace Unity.Collections
{
    public enum Allocator { None, Temp, TempJob, Persistent }

    public struct NativeArray<T>
    {
        private readonly T[] _items;
        internal NativeArray(T[] items) { _items = items; }
        public int Length => _items.Length;
        public T this[int index] => _items[index];
    }

    /// <summary>A string of at most 509 UTF-8 bytes, stored inline.</summary>
    public struct FixedString512Bytes
    {
        public const int UTF8MaxLengthInBytes = 509;
        private readonly string _value;

        public FixedString512Bytes(string source)
        {
            if (Encoding.UTF8.GetByteCount(source) > UTF8MaxLengthInBytes)
                throw new ArgumentException($"Value '{source}' is longer than {UTF8MaxLengthInBytes} bytes.");
            _value = source;
        }

        public override string ToString() => _value ?? "";
    }
}
