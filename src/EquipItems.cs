/*
 * Equips every item listed in itemIDs once at start, each with a random quality and level, onto an
 * InvEquipment on the same object, adding one if needed. It then removes itself.
 */
using UnityEngine;

/// <summary>
/// Small example script showing how to equip an item with new stats.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment inv = GetComponent<InvEquipment>();
			if (inv == null) inv = gameObject.AddComponent<InvEquipment>();

			int maxEquipmentQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					// Random.Range with ints excludes its upper bound, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxEquipmentQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					inv.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}
