using System;
using UnityEngine;

/// <summary>
/// Draggable button that follows touch on the panel plane, coasts with momentum, then docks to the
/// nearest screen edge and saves the spot.
/// </summary>
public class fcDragObject : MonoBehaviour
{
  public Transform target;
  public UIPanel panelRegion;

  public Transform _top_left;
  public Transform _bottom_right;

  private Vector2 _collider_size;

  /// <summary>
  /// Empty delegates let callbacks be invoked without null checks.
  /// </summary>
  public Action _OnPress = delegate {};
  public Action _OnMove = delegate {};
  public Action _OnLeft = delegate {};
  public Action _OnRight = delegate {};
  public Action _OnTop = delegate {};
  public Action _OnBottom = delegate {};

	void Awake()
	{
		// fcDragObject가 DragScrollView 와 컴포넌트를 공유하면서 생긴 코드
		_collider_size = GetComponent<BoxCollider>().size;
		// Half the collider size is the offset that keeps the button fully inside the edge when
		// docked.
		_collider_size *= 0.5f;
	}

	void Start() 
	{
		CancelMovement();
	}

	void OnDisable()
	{
		mStarted = false;
	}

	/// <summary>
	/// Only the first touch captures the drag; a release from another touch ID does not end it.
	/// </summary>
	void OnPress (bool pressed)
	{
		if(_hold_position == false)
		{
			if (enabled && NGUITools.GetActive(gameObject) && target != null)
			{
				if (pressed)
				{
					_OnPress();
					if (!mPressed)
					{
						mTouchID = UICamera.currentTouchID;
						mPressed = true;
						mStarted = false;
						CancelSpring(target.gameObject);
						mTargetPos = target.position;

						// NGUI 가 UI 드래그 시에 패널 Z 축 위치의 .. 메쉬 평면으로 드래그 하도록 수정
						Transform trans = UICamera.currentCamera.transform;
						// The drag plane faces the panel, or the camera when there is no panel,
						// through the touch point, so screen motion maps onto the UI surface.
						mPlane = new Plane((panelRegion != null ? panelRegion.cachedTransform.rotation : trans.rotation) * Vector3.back, UICamera.lastWorldPosition);
					}
				}
				else if (mPressed && mTouchID == UICamera.currentTouchID)
				{
					mPressed = false;
					if (mStarted && mMomentum.magnitude < 0.0001f)
						CancelMovement();
				}
			}
		}
    }

    void OnDrag(Vector2 delta)
    {
		if(_hold_position == false)
		{
			if (mPressed && mTouchID == UICamera.currentTouchID && base.enabled && NGUITools.GetActive(base.gameObject) && this.target != null)
			{
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

				Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
				float dist = 0f;

				if (mPlane.Raycast(ray, out dist))
				{
					Vector3 currentPos = ray.GetPoint(dist);
					Vector3 worldDelta = currentPos - mLastPos;
					mLastPos = currentPos;

					// The first drag event only records the start point; its delta is zeroed so
					// the button does not jump.
					if (!mStarted)
					{
						mStarted = true;
						worldDelta = Vector3.zero;
					}

					if (worldDelta.x != 0f || worldDelta.y != 0f)
					{
						worldDelta = target.InverseTransformDirection(worldDelta);
						worldDelta.Scale( scale );
						// 카메라에 따라 목표의 로컬축이 달라지는것 보정
						worldDelta = target.TransformDirection(worldDelta);
					}

					// Momentum builds from drag deltas and is eased toward the new value with
					// factor 0.67.
					mMomentum = Vector3.Lerp(mMomentum, mMomentum + worldDelta * (0.01f * momentumAmount), 0.67f);

					Move(worldDelta);
				}
			}
		}
    }

    void Move(Vector3 worldDelta)
    {
		if (panelRegion != null)
        {
			mTargetPos += worldDelta;

			target.position = mTargetPos;
			Vector3 pos = target.localPosition;

			// Local position is rounded to whole units to keep the widget pixel aligned.
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);

			target.localPosition = pos;

			UIScrollView s = panelRegion.GetComponent<UIScrollView>();
			if (s != null)
			{
				s.UpdateScrollbars(true);
			}
        }
        else
		{
			target.position += worldDelta;
		}

		_OnMove();
    }

	
	private void LateUpdate()
	{
        if (target == null)
            return; // target 이 없으면 리턴
        float delta = RealTime.deltaTime;

		// Apply momentum
		if (mMomentum.magnitude < 0.0001f) 
			return;

		// While still pressed, momentum only decays; when released it moves the button and ends
		// with docking once below 0.0001.
		if (!mPressed)
		{
			Move(NGUIMath.SpringDampen(ref mMomentum, 9f, delta));

			NGUIMath.SpringDampen(ref mMomentum, 9f, delta);

			// Disable the spring when movement becomes too slow
			if (mMomentum.magnitude < 0.0001f)
				CancelMovement();
		}
		else
		{
			NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
		}
	}

	public void CancelMovement()
	{
		if (target != null)
		{
			Vector3 originalPos = target.localPosition;

			originalPos.x = Mathf.RoundToInt(originalPos.x);
			originalPos.y = Mathf.RoundToInt(originalPos.y);
			originalPos.z = Mathf.RoundToInt(originalPos.z);

			target.localPosition = originalPos;

			// for Docking
			Rect boundary = new Rect(_top_left.localPosition.x, 
                                _top_left.localPosition.y,
								_bottom_right.localPosition.x - _top_left.localPosition.x,
								_bottom_right.localPosition.y - _top_left.localPosition.y);


			// Chooses between side and top or bottom docking from how near the button is to the
			// horizontal versus the vertical bound.
			if (_bottom_right.localPosition.x - Mathf.Abs(originalPos.x) < _top_left.localPosition.y - Mathf.Abs(originalPos.y))
			{
				// Clamp takes yMax before yMin because the top left corner sits above the bottom
				// right, so yMax is the lower value.
				originalPos.y = Mathf.Clamp(originalPos.y, boundary.yMax, boundary.yMin);

				// left - right 거리 비교
				if (originalPos.x <= 0)
				{
					originalPos.x = _top_left.localPosition.x + _collider_size.x;
                    _OnLeft();
				}
				else
				{
					originalPos.x = _bottom_right.localPosition.x - _collider_size.x;
                    _OnRight();
				}
			}
			else
			{
				originalPos.x = Mathf.Clamp(originalPos.x, boundary.xMin, boundary.xMax);			

				if (originalPos.y >= 0)
				{
					originalPos.y = _top_left.localPosition.y - _collider_size.y;
                    _OnTop();
				}
				else
				{
					originalPos.y = _bottom_right.localPosition.y + _collider_size.y;
                    _OnBottom();
				}
			}

            // Cancel 되는 지점을 저장해둔다.
            fcGameConfig.Set("DragObject_PosX", originalPos.x);
            fcGameConfig.Set("DragObject_PosY", originalPos.y);
            fcGameConfig.Save();

			BeginSpring(target.gameObject, originalPos);
		}

		mTargetPos = target != null ? target.position : Vector3.zero;
		mMomentum = Vector3.zero;
	}


	/// <summary>
	/// Manually start a spring effect on the specified game object.
	/// </summary>

	static public void BeginSpring (GameObject go, Vector3 position)
	{
		// Springs in local space at strength 13 and ignores time scale, so docking still runs
		// while the game is paused.
		SpringPosition sp = SpringPosition.Begin(go, position, 13f);
		sp.ignoreTimeScale = true;
        sp.worldSpace = false;
	}


	/// <summary>
	/// Manually cancel a spring effect on the specified game object.
	/// </summary>

	static public void CancelSpring (GameObject go)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;
	}


	/// <summary>
	/// Movement of the dragged object.
	/// </summary>
	public Vector3 dragMovement { get { return scale; } set { scale = value; } }

	/// <summary>
	/// How much momentum gets applied when the press is released after dragging.
	/// </summary>
	public float momentumAmount = 35f;

	/// <summary>
	/// Movement multipliers for X and Y axes. Set any of them to 0 in order to disallow movement in that direction.
	/// </summary>
	[SerializeField] protected Vector3 scale = new Vector3(1f, 1f, 0f);

	// Plane we'll be dragging the object along. Calculated at the point of the "drag start" event.
	Plane mPlane;

	// Position of the object when the drag operation started.
	Vector3 mTargetPos;

	// Last position of the touch or mouse.
	Vector3 mLastPos;

	// Momentum applied to the drag operation
	Vector3 mMomentum = Vector3.zero;

	// Current touch's ID
	int mTouchID;	

	// Whether dragging has started.
	bool mStarted;

    bool mPressed = false;



	/// <summary>
	/// Hold object position.
	/// </summary>
	public bool _hold_position = false;
}
