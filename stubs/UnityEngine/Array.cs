// Stand-in for UnityScript.Lang.Array (Unity's own script runtime; not its code): a list of
// objects by index that grows when an item is set past its end.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> Items = new List<object>();

        public object this[int index]
        {
            get { return Items[index]; }
            set
            {
                while (Items.Count <= index)
                    Items.Add(null);
                Items[index] = value;
            }
        }
    }
}
