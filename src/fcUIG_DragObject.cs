/*
 * Connects a draggable fcDragObject child to its decorations: a drag image, an on-air indicator
 * and a record player panel. Awake finds these children and replaces the drag object's callbacks.
 * Pressing or moving shows the image at full opacity at its local origin. Docking to an edge fades
 * the image to 0.3 alpha and springs it 50 units toward that edge. The drag button toggles the
 * record player, pinning the drag object while the panel is open. ActiveDragObject restores the
 * position that fcDragObject.CancelMovement last saved before showing the widget.
 */
using UnityEngine;

public class fcUIG_DragObject : fcUIGlobal {



  GameObject _btn_drag_object;
  GameObject _go_drag_image;
  UISprite _sprite_drag;
  GameObject _go_on_air;
  GameObject _go_on_air_on;
  Vector3 _pos_on_air;

  private fcUIG_EveryPlay _record_player;

  private fcDragObject _drag_object;


  void Awake() 
  {
    _btn_drag_object = fcUIEventButton.EventClick(gameObject, "Btn_DragObject", fcE_SOUND_TYPE.Button);
		_go_drag_image = fcGameObject.FindChild(gameObject, "DragImage");
		_sprite_drag = _go_drag_image.GetComponent<UISprite>();


		_go_on_air = fcGameObject.FindChild(gameObject, "Record_OnAir");
		_go_on_air_on = fcGameObject.FindChild(gameObject, "Record_OnAir_On");
		// The indicator's resting local position is cached so that each callback can spring it
		// back there, or to an offset from it.
		_pos_on_air = _go_on_air.transform.localPosition;

    SetOnAir(false);

    // Record_Button
    fcGameObject.FindComponent<fcUIG_EveryPlay>(gameObject, "RecordPlayer", ref _record_player );

    // The record player starts hidden, and Event_Click uses its active state to decide whether a
    // click opens or closes it.
    _record_player.gameObject.SetActive( false );

    _drag_object = gameObject.GetComponentInChildren<fcDragObject>();

    // Assigning replaces the empty default delegates, so these handlers are the only reaction to
    // press, move and edge events.
    _drag_object._OnPress = ()=>{
			_sprite_drag.alpha = 1.0F;
      _drag_object._hold_position = false;

      _record_player.Show_RecordPlay(false, Vector3.zero);


			// Springing to Vector3.zero undoes any 50-unit edge offset left by an earlier dock.
			fcDragObject.BeginSpring(_go_drag_image, Vector3.zero);
			fcDragObject.BeginSpring(_go_on_air, _pos_on_air);
		};

    _drag_object._OnMove = ()=>{
			_sprite_drag.alpha = 1.0F;
      _drag_object._hold_position = false;

      _record_player.Show_RecordPlay(false, Vector3.zero);

			fcDragObject.BeginSpring(_go_drag_image, Vector3.zero);
			fcDragObject.BeginSpring(_go_on_air, _pos_on_air);
		};

    // For Top and Left the indicator returns to its cached spot, for Bottom it moves 50 down, and
    // for Right it moves 50 right.
    _drag_object._OnTop = ()=>{
			_sprite_drag.alpha = 0.3F;
			_drag_object._hold_position = false;
      _record_player.Show_RecordPlay(false, Vector3.zero);

			fcDragObject.BeginSpring(_go_drag_image, Vector3.up * 50);
			fcDragObject.BeginSpring(_go_on_air, _pos_on_air);
		};

    _drag_object._OnBottom = ()=>{
			_sprite_drag.alpha = 0.3F;
			_drag_object._hold_position = false;
      _record_player.Show_RecordPlay(false, Vector3.zero);

			fcDragObject.BeginSpring(_go_drag_image, Vector3.down * 50);
			fcDragObject.BeginSpring(_go_on_air, _pos_on_air + (Vector3.down * 50));
		};

    _drag_object._OnLeft = ()=>{
			_sprite_drag.alpha = 0.3F;
			_drag_object._hold_position = false;
      _record_player.Show_RecordPlay(false, Vector3.zero);

			fcDragObject.BeginSpring(_go_drag_image, Vector3.left * 50);
			fcDragObject.BeginSpring(_go_on_air, _pos_on_air);
		};

    _drag_object._OnRight = ()=>{
			_sprite_drag.alpha = 0.3F;
			_drag_object._hold_position = false;
			_record_player.Show_RecordPlay(false, Vector3.zero);
			
			fcDragObject.BeginSpring(_go_drag_image, Vector3.right * 50);
			fcDragObject.BeginSpring(_go_on_air, _pos_on_air + (Vector3.right * 50));
		};
  }

  public void SetOnAir(bool is_onair)
  {
    if(is_onair)
    {
      _go_on_air_on.SetActive( true );
    }
    else
    {
      _go_on_air_on.SetActive( false );
    }
  }

  /// <summary>
  /// fcDragObject.CancelMovement snaps the object to the nearest edge, saves that position to
  /// config and fires one edge callback.
  /// </summary>
  public void CancelMovement()
  {
    if(_drag_object != null)
    {
      _drag_object.CancelMovement();
    }
  }

  // Use this for initialization
  void Start () {


    // 씬 이동시에도 오브젝트가 사라지지 않도록 한다.
    DontDestroyOnLoad(this.gameObject);
  }

  void OnDestroy()
  {
  }

  /// <summary>
  /// Any scene change docks the object, and the Start call to DontDestroyOnLoad keeps this widget
  /// alive across scenes.
  /// </summary>
  public override void ChangeScene( fcE_UI_TYPE type, int iPart = 0)
  {
    CancelMovement();
  }

  public void ActiveDragObject(bool active)
	{
      if ( active )
      {
        // 활성화 시에는 최후 위치값을 읽어들인다.
        Vector3 vPos = Vector3.zero;
        // Only X and Y are stored, so the restored local Z is always 0.
        fcGameConfig.Get("DragObject_PosX", ref vPos.x);
        fcGameConfig.Get("DragObject_PosY", ref vPos.y);

        _drag_object.transform.localPosition = vPos;

				gameObject.SetActive(true);
      }
      else
      {
        // Recording is stopped before the widget is hidden.
        if(_record_player != null)
				{
					_record_player.StopRecording();
				}

        gameObject.SetActive(false);
      }
  }

	void Event_Click(string event_name)
	{



    if(event_name == _btn_drag_object.name)
    {
      // Closing docks the object first. The edge callback then clears the hold and hides the
      // panel, and the next two lines repeat that with the current position.
      if(_record_player.gameObject.activeSelf)
			{
        CancelMovement();
        _drag_object._hold_position = false;
        _record_player.Show_RecordPlay(false, _drag_object.transform.localPosition);
			}
      else
      {
        // _OnMove clears _hold_position, so the hold must be set after it. Swapping these two
        // lines would leave the object draggable while the panel is open.
        _drag_object._OnMove();
        _drag_object._hold_position = true;

        _record_player.Show_RecordPlay(true, _drag_object.transform.localPosition);
      }
    }
	}
}
