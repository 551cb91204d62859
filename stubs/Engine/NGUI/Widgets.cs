// Stand-in for NGUI's widgets (the UI kit is not rebuilt): UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIWidgetContainer hold the state the game reads and sets.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	Transform mTrans;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public int width { get { return mWidth; } set { mWidth = Math.Max(2, value); } }

	public int height { get { return mHeight; } set { mHeight = Math.Max(2, value); } }

	public virtual Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		cachedTransform.localPosition = new Vector3(MathF.Round(pos.x), MathF.Round(pos.y), MathF.Round(pos.z));
		Vector3 ls = cachedTransform.localScale;
		cachedTransform.localScale = new Vector3(ls.x < 0f ? -1f : 1f, ls.y < 0f ? -1f : 1f, 1f);
	}
}

public abstract class UIBasicSprite : UIWidget
{
	protected float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Math.Clamp(value, 0f, 1f); } }
}

public class UISprite : UIBasicSprite
{
	string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIBasicSprite
{
	Texture mTexture;
	Material mMat;
	Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public Material material { get { return mMat; } set { mMat = value; } }

	public Rect uvRect { get { return mRect; } set { mRect = value; } }

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture == null) return;
		// Odd sizes stay odd here: a 101x64 texture with the full uvRect gives width 101. NGUI's
		// UITexture rounds each odd size up by one, so it would give 102.
		width = (int)MathF.Round(mTexture.width * mRect.width);
		height = (int)MathF.Round(mTexture.height * mRect.height);
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	const int FontSize = 16;

	string mText = "";
	Effect mEffectStyle = Effect.None;
	Color mEffectColor = Color.black;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	// No font metrics here: the text is printed as set.
	public string processedText { get { return mText; } }

	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }

	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

	// Estimated size: half the font size per narrow character, a full one per wide (CJK) character.
	public Vector2 printedSize
	{
		get
		{
			string[] lines = NGUIText.StripSymbols(mText).Split('\n');
			float w = 0f;
			foreach (string line in lines)
			{
				float lw = 0f;
				foreach (char c in line) lw += c < 0x1100 ? FontSize * 0.5f : FontSize;
				w = Math.Max(w, lw);
			}
			return new Vector2(w, lines.Length * FontSize);
		}
	}
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}
