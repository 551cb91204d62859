// Stand-in for NGUI's layout parts (the UI kit is not rebuilt): UIGrid, UITable, UIScrollView, UIPanel, UIAnchor, UIDrawCall.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public delegate void OnReposition();

	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;

	bool mReposition;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	public List<Transform> GetChildList()
	{
		return NGUITools.GetChildList(transform, hideInactive, sorting == Sorting.Alphabetic);
	}

	public virtual void Reposition()
	{
		mReposition = false;
		int x = 0, y = 0;
		foreach (Transform t in GetChildList())
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (onReposition != null) onReposition();
	}
}

public class UITable : UIWidgetContainer
{
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic }

	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public UIGrid.OnReposition onReposition;

	bool mReposition;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	// Cells follow each other left to right, a new row after `columns` cells (0: one row); a cell is as big as the widgets under it.
	public virtual void Reposition()
	{
		mReposition = false;
		float x = 0f, y = 0f, rowHeight = 0f;
		int col = 0;
		foreach (Transform t in NGUITools.GetChildList(transform, hideInactive, sorting == Sorting.Alphabetic))
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t);
			float top = direction == Direction.Down ? -(y + padding.y) - b.max.y : y + padding.y - b.min.y;
			t.localPosition = new Vector3(x + padding.x - b.min.x, top, t.localPosition.z);
			x += b.size.x + padding.x * 2f;
			rowHeight = Math.Max(rowHeight, b.size.y + padding.y * 2f);
			if (++col >= columns && columns > 0)
			{
				col = 0;
				x = 0f;
				y += rowHeight;
				rowHeight = 0f;
			}
		}
		if (onReposition != null) onReposition();
	}
}

/// <summary>
/// Unlike NGUI's scroll view, this stub handles no dragging, momentum or spring, so it never
/// invokes onDragStarted or onDragFinished.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;

	bool canMoveHorizontally { get { return movement != Movement.Vertical; } }

	bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	UIPanel clippingPanel
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			return panel != null && panel.clipping != UIDrawCall.Clipping.None ? panel : null;
		}
	}

	public virtual Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	// Lines the content up with the panel's clip region by contentPivot (TopLeft: first item at the top left).
	public void ResetPosition()
	{
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y);
	}

	public void SetDragAmount(float x, float y)
	{
		UIPanel panel = clippingPanel;
		if (panel == null) return;
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = panel.finalClipRegion;
		Vector2 soft = panel.clipping == UIDrawCall.Clipping.SoftClip ? panel.clipSoftness : Vector2.zero;
		float left = b.min.x + clip.z * 0.5f - soft.x, right = b.max.x - clip.z * 0.5f + soft.x;
		float bottom = b.min.y + clip.w * 0.5f - soft.y, top = b.max.y - clip.w * 0.5f + soft.y;
		float ox = left + (right - left) * x, oy = top + (bottom - top) * y;
		MoveRelative(new Vector3(canMoveHorizontally ? clip.x - ox : 0f, canMoveVertically ? clip.y - oy : 0f, 0f));
	}

	// The content moves by relative while the clip region stays where it is on screen.
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	// Pulls the content back inside the clip region (at once: no spring here).
	public bool RestrictWithinBounds(bool instant)
	{
		UIPanel panel = clippingPanel;
		if (panel == null) return false;
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		Vector2 soft = panel.clipping == UIDrawCall.Clipping.SoftClip ? panel.clipSoftness : Vector2.zero;
		Vector2 offset = NGUIMath.ConstrainRect(new Vector2(b.min.x, b.min.y), new Vector2(b.max.x, b.max.y),
			new Vector2(clip.x - clip.z * 0.5f + soft.x, clip.y - clip.w * 0.5f + soft.y),
			new Vector2(clip.x + clip.z * 0.5f - soft.x, clip.y + clip.w * 0.5f - soft.y));
		if (!canMoveHorizontally) offset.x = 0f;
		if (!canMoveVertically) offset.y = 0f;
		if (offset.x * offset.x + offset.y * offset.y <= 0.1f) return false;
		MoveRelative(new Vector3(offset.x, offset.y, 0f));
		return true;
	}

	// The position follows linked scroll bars in NGUI; none are linked here, so it stays.
	public void UpdatePosition()
	{
	}

	/// <summary>
	/// Empty in this stub, whereas NGUI sets the linked scroll bars' values from the content
	/// position.
	/// </summary>
	public virtual void UpdateScrollbars(bool recalculateBounds)
	{
	}
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	int mDepth;
	UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	Vector2 mClipSoftness = new Vector2(4f, 4f);
	Vector4 mClipRange = Vector4.zero;
	Vector2 mClipOffset = Vector2.zero;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }

	public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }


	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

	/// <summary>
	/// No setter fills mClipRange here, so finalClipRegion is the clip offset with zero width and
	/// height. In NGUI, a clipped panel's region is its set base rectangle moved by clipOffset.
	/// </summary>
	public Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }
}

/// <summary>
/// Here the anchor only holds the camera. NGUI's anchor also keeps its object at a chosen side or
/// corner of the screen.
/// </summary>
public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}
