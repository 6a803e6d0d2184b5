/*
 * Dictionary base filled from an array of values keyed by their own primary key. A null array
 * gives an empty dictionary, and on duplicate keys the first entry stays and a warning is logged.
 */
using System.Collections.Generic;

public abstract class PrimaryDictionary<T_PRIKEY, T_VALUE> :  Dictionary<T_PRIKEY, T_VALUE>
	where T_VALUE : IPrimary<T_PRIKEY>
{
	public PrimaryDictionary(T_VALUE[] iArray)
	{
		if (iArray == null)
		{
			return;
		}

		foreach (T_VALUE data in iArray)
		{
			T_PRIKEY key = data.getPrimaryKey();

			if (this.ContainsKey(key))
			{
				string message = string.Format("PrimaryDictionary<{0}> : Primary Key[{1}] is already exists in the dictionary", typeof(T_VALUE), key);
				UnityEngine.Debug.LogWarning(message);
			}
			else
			{
				this.Add(key, data);
			}
		}
	}
}
