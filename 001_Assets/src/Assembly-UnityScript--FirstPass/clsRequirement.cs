/*
 * Condition that Settings.data[key] equals v; IsSatisfy returns true only when all entries match,
 * and also for null or empty arrays.
 */
using System;
[Serializable]
public class clsRequirement
{
	public string key;

	public int v;

	public clsRequirement()
	{
	}

	public static bool IsSatisfy(clsRequirement[] req)
	{
		bool result = true;
		if (req != null)
		{
			int index = 0;
			while (index < req.Length)
			{
				if (Settings.data[req[index].key] != req[index].v)
				{
					result = false;
					break;
				}
				index++;
			}
		}
		return result;
	}
}
