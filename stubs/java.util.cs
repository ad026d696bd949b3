// Stand-in for the Visual J# runtime (vjslib): java.util, only the members LCAJNavMessage calls.
using System.Collections.Generic;

namespace java.util
{
    /** Steps through a series of elements. */
    public interface Enumeration
    {
        bool hasMoreElements();
        object nextElement();
    }

    /** A growable array of objects. */
    public class Vector
    {
        private List<object> items = new List<object>();

        public virtual void addElement(object obj) { items.Add(obj); }
        public virtual void insertElementAt(object obj, int index) { items.Insert(index, obj); }
        public virtual object elementAt(int index) { return items[index]; }
        public virtual object firstElement() { return items[0]; }
        public virtual int size() { return items.Count; }
        public virtual bool contains(object elem) { return items.Contains(elem); }
        public virtual bool removeElement(object obj) { return items.Remove(obj); }
        public virtual bool isEmpty() { return items.Count == 0; }
        public virtual void removeAllElements() { items.Clear(); }

        /** Enumerates the elements from first to last. */
        public virtual Enumeration elements() { return new ListEnumeration(items); }

        /** Java's clone: a new vector holding the same elements, so that changing one leaves the other alone. */
        public new virtual object MemberwiseClone()
        {
            Vector copy = (Vector)base.MemberwiseClone();
            copy.items = new List<object>(items);
            return copy;
        }

        /** Removes and returns the last element. */
        internal object removeLast()
        {
            object last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }
    }

    /** A last-in-first-out stack of objects. */
    public class Stack : Vector
    {
        public virtual object push(object item) { addElement(item); return item; }
        public virtual object pop() { return removeLast(); }
        public virtual object peek() { return elementAt(size() - 1); }
    }

    /** A table of keys to values; its keys enumerate in the order they were first put. */
    public class Hashtable
    {
        private readonly Dictionary<object, object> table = new Dictionary<object, object>();
        private readonly List<object> order = new List<object>();

        public virtual object get(object key) { return table.TryGetValue(key, out object value) ? value : null; }
        public virtual bool containsKey(object key) { return table.ContainsKey(key); }
        public virtual int size() { return table.Count; }
        public virtual Enumeration keys() { return new ListEnumeration(order); }

        /** Maps the key to the value, returning the value it had before or null. */
        public virtual object put(object key, object value)
        {
            object previous = get(key);
            if (!table.ContainsKey(key))
                order.Add(key);
            table[key] = value;
            return previous;
        }
    }

    /** A set of bits (only declared: EncodeDecodeString holds one). */
    public class BitSet
    {
    }

    /** Enumerates a list from its first element to its last. */
    internal class ListEnumeration : Enumeration
    {
        private readonly List<object> list;
        private int next;

        internal ListEnumeration(List<object> list) { this.list = list; }
        public bool hasMoreElements() { return next < list.Count; }
        public object nextElement() { return list[next++]; }
    }
}
