// Stand-in for NGUI's input controls (the UI kit is not rebuilt): UIToggle, UIInput, UIProgressBar, UISlider, UIScrollBar, UIPopupList.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switching here only changes the state and runs onChange. NGUI's toggle also shows or hides its
/// active sprite and can play an animation or tween.
/// </summary>
public class UIToggle : UIWidgetContainer
{
	public static BetterList<UIToggle> list = new BetterList<UIToggle>();
	public static UIToggle current;

	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	void OnEnable() { list.Add(this); }

	void OnDisable() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}

	public void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			return;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			for (int i = 0, imax = list.size; i < imax; )
			{
				UIToggle cb = list[i];
				if (cb != this && cb.group == group) cb.Set(false);
				if (list.size != imax) { imax = list.size; i = 0; }
				else ++i;
			}
		}
		mIsActive = state;
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

/// <summary>
/// Unlike NGUI's input field, this stub has no keyboard, caret or typing. The text changes only
/// when code sets value.
/// </summary>
public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public int characterLimit;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mValue = "";
	string mDefaultText = "";
	bool mDoInit = true;

	public string defaultText
	{
		get { if (mDoInit) Init(); return mDefaultText; }
		set { if (mDoInit) Init(); mDefaultText = value ?? ""; UpdateLabel(); }
	}

	public string value
	{
		get { if (mDoInit) Init(); return mValue; }
		set
		{
			if (mDoInit) Init();
			value = value ?? "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) return;
			mValue = value;
			UpdateLabel();
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) UICamera.selectedObject = gameObject;
			else if (selection == this) UICamera.selectedObject = null;
		}
	}

	void Start() { if (mDoInit) Init(); }

	void Init()
	{
		mDoInit = false;
		if (label != null && mDefaultText.Length == 0) mDefaultText = label.text;
	}

	void OnSelect(bool isSelected)
	{
		if (isSelected) selection = this;
		else if (selection == this) selection = null;
		UpdateLabel();
	}

	// The host's submit (UICamera.Submit) sends OnSubmit here, as the Enter key does in NGUI.
	void OnSubmit() { Submit(); }

	public void Submit()
	{
		if (!NGUITools.GetActive(this) || current != null) return;
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}

	void UpdateLabel()
	{
		if (label == null) return;
		label.text = mValue.Length == 0 && selection != this ? mDefaultText : mValue;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	protected UIWidget mFG;
	protected float mValue = 1f;

	public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; } }

	public float value
	{
		get { return mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			mValue = val;
			// This stub only sets fillAmount when the foreground is a sprite. NGUI also resizes
			// other foreground widgets and moves a thumb, which this stub lacks.
			if (mFG is UIBasicSprite sprite) sprite.fillAmount = val;
			if (current == null && NGUITools.GetActive(this))
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}
}

public class UISlider : UIProgressBar
{
	// The game's own addition to NGUI's slider: its value label shows one decimal.
	public bool _use_label_f1;
}

public class UIScrollBar : UISlider
{
}

public class UIPopupList : UIWidgetContainer
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<object> itemData = new List<object>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	static GameObject mChild;

	string mSelectedItem;
	bool mExecuting;

	public static bool isOpen { get { return current != null && mChild != null; } }

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			mSelectedItem = value;
			if (mSelectedItem == null || mExecuting) return;
			mExecuting = true;
			UIPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
			mExecuting = false;
		}
	}

	public object data
	{
		get
		{
			int index = items.IndexOf(mSelectedItem);
			return index > -1 && index < itemData.Count ? itemData[index] : null;
		}
	}

	public void Clear()
	{
		items.Clear();
		itemData.Clear();
	}

	public void AddItem(string text) { AddItem(text, null); }

	public void AddItem(string text, object data)
	{
		items.Add(text);
		itemData.Add(data);
	}

	void OnClick()
	{
		if (!enabled) return;
		if (isOpen && current == this) Close();
		else Show();
	}

	void OnSelect(bool isSelected)
	{
		GameObject sel = UICamera.selectedObject;
		if (!isSelected && !(mChild != null && sel != null && sel.transform.IsChildOf(mChild.transform))) Close();
	}

	// The open list: a child "Drop-down List" with one tappable label per item, named by its text.
	public void Show()
	{
		if (mChild != null) Destroy(mChild);
		mChild = null;
		if (items.Count == 0) return;
		current = this;
		mChild = new GameObject("Drop-down List");
		mChild.transform.SetParent(transform);
		foreach (string item in items)
		{
			GameObject go = new GameObject(item);
			go.transform.SetParent(mChild.transform);
			go.AddComponent<BoxCollider>();
			go.AddComponent<UILabel>().text = item;
			go.AddComponent<Option>().popup = this;
		}
	}

	public void Close()
	{
		if (mChild == null || current != this) return;
		Destroy(mChild);
		mChild = null;
		current = null;
	}

	class Option : MonoBehaviour
	{
		internal UIPopupList popup;

		void OnClick()
		{
			popup.value = name;
			popup.Close();
		}
	}
}
