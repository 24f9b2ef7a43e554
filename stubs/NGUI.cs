// Stand-in for NGUI: the event listener and widgets that src/ calls, and the item slot that
// UIEquipmentSlot derives from. A click is SendMessage("OnClick") on the widget's object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	void OnClick () { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UILabel : MonoBehaviour
{
	public Color gradientTop = new Color(1, 1, 1, 1);
	public Color gradientBottom = new Color(1, 1, 1, 1);
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange (int min, int max) { return Random.Range(min, max + 1); }
}

// Shows the item that its slot observes (a line when it changes); a click swaps it with the held item.
public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mDraggedItem;
	InvGameItem mItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		mDraggedItem = Replace(mDraggedItem);
		Debug.Log("held: " + (mDraggedItem != null ? mDraggedItem.name : "nothing"));
	}

	void Update ()
	{
		InvGameItem item = observedItem;
		if (item != mItem) Engine.Show(name + " shows " + (item != null ? item.name : "nothing"));
		mItem = item;
	}
}
