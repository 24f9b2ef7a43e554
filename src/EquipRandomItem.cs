using UnityEngine;

/// <summary>
/// Small example script showing how to equip a random piece of equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;
	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database, and id is an index into its items list.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxEquipmentQuality = 12;

		// The upper bound is exclusive, so id is always a valid index.
		int id = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[id];
		InvGameItem item = new InvGameItem(id, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxEquipmentQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
