using UnityEngine;

/// <summary>
/// Script that displays an item inside the box collider. Right-clicking on the item equips or un-equips it.
/// It's a bare-bones approach, so you will probably want to move the highlights and labels out into their
/// own script files in order to be more efficient. There is no real reason to add an Update function just
/// to make the highlight wait 0.5 seconds to activate -- it's better to SetActive(false) in the Update()
/// when it's active, set a "AutoHideTime" for the highlight, and then try to hide it within Update().
/// You can have a basic counter or stopwatch. When it elapses, you can either set the highlight to active
/// or destroy the script if it's not needed anymore.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Without an equipment target the slot shows nothing.
	/// </summary>
	protected override InvGameItem observedItem
	{
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment, the incoming item is handed back unchanged, so nothing is stored in
		// this slot.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
