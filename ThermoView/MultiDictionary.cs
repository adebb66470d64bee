/*
 * Maps each key to a list of values. The list is created on the first add, and the key is dropped
 * when a removal leaves its list empty.
 */
using System;
using System.Collections.Generic;

namespace ThermoView
{
  public class MultiDictionary<T, K> : Dictionary<T, List<K>>
  {
    private void EnsureKey(T key)
    {
      if (ContainsKey (key) == false) {
        this [key] = new List<K> (1);
        return;
      }

      // A key stored with a null list gets a fresh list, so AddValue and AddValues never add to
      // null.
      if (this [key] == null) {
        this [key] = new List<K> (1);
        return;
      }
    }

    public void AddValue(T key, K newItem)
    {
      EnsureKey (key);
      this [key].Add (newItem);
    }

    public void AddValues(T key, IEnumerable<K> newItems)
    {
      EnsureKey (key);
      this [key].AddRange (newItems);
    }

    public bool RemoveValue(T key, K value)
    {
      if (ContainsKey (key) == false)
        return false;

      // Returns true whenever the key exists, even if the value was not in its list.
      this [key].Remove (value);

      if (this [key].Count == 0)
        this.Remove (key);

      return true;
    }

    public bool RemoveAllValue(T key, Predicate<K> match)
    {
      if (ContainsKey (key) == false)
        return false;

      this [key].RemoveAll (match);

      if (this [key].Count == 0)
        this.Remove (key);

      return true;
    }
  }
}
