/*
 * Plays cut-scene timelines defined in XML, and restores the battle scene around them.
 * fcCutSceneEditor loads its XML into an fcCutSceneFrame in Awake, initialises it in Start and
 * advances it every frame with the elapsed time. The frame root sorts its discrete frames by time
 * and fires each one once the clock passes it. Translation, rotation, scale and animation tracks
 * are sampled on every step. fcCutSceneManager creates a cut-scene prefab and saves the state of
 * the objects the cut scene may move. It hides the main camera and the UI, and puts all of this
 * back when the play time runs out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 실행시 플래이할 컷신들
public class fcCutSceneEditor : MonoBehaviour
{
    /// <summary>
    /// Timeline XML, read only in Awake, so later changes to it are not picked up.
    /// </summary>
    public string _xml_data = string.Empty;

    fcCutSceneFrame _cut_scene_frame = new fcCutSceneFrame();

    void Awake()
    {
        // Loading runs in Awake so that the frame's children exist before Start calls Init, which
        // builds its play lists from them.
        _cut_scene_frame.LoadXml(_xml_data);
    }

    void Start()
    {   
        _cut_scene_frame.Init();

    }

    void Update()
    {
        // The host object is passed as the default object that frames act on when no target has
        // been set.
        _cut_scene_frame.Update(Time.deltaTime, this.gameObject);
    }

    /// <summary>
    /// Collects every resource name that the timeline's frames report for preloading, so a caller
    /// can load them before playback.
    /// </summary>
    public List<string> GetPreloadListAll()
    {
        return _cut_scene_frame.GetPreloadListAll();
    }

    /// <summary>
    /// Replaces the object the timeline drives. The previous target is unparented first, so an
    /// object attached by an earlier call does not stay under this cut scene. TargetToThis moves
    /// the target to this object's pose, and ThisToTarget does the reverse. Any other move type
    /// moves nothing. Rotation is copied only when apply_rotation is set. is_attach parents the
    /// target here so it follows later motion. Passing null clears the target, and frames then act
    /// on the host object.
    /// </summary>
    public void SetTarget(
    GameObject target_object,
    bool is_attach,
    fcFrameTargetMoveType move_type,
    bool apply_rotation)
    {
        if (_cut_scene_frame.p_target_object != null)
        {
            _cut_scene_frame.p_target_object.transform.parent = null;
        }
        _cut_scene_frame.p_target_object = target_object;
        if (target_object != null)
        {
            switch (move_type)
            {
                case fcFrameTargetMoveType.TargetToThis:
                    target_object.transform.position = this.gameObject.transform.position;
                    if (apply_rotation)
                    {
                        target_object.transform.rotation = this.gameObject.transform.rotation;
                    }
                    break;
                case fcFrameTargetMoveType.ThisToTarget:
                    this.gameObject.transform.position = target_object.transform.position;
                    if (apply_rotation)
                    {
                        this.gameObject.transform.rotation = target_object.transform.rotation;
                    }
                    break;
                default:
                    break;
            }
            if (is_attach)
            {
                target_object.transform.parent = this.gameObject.transform;
            }
        }
    }

    public GameObject GetTarget()
    {

        return _cut_scene_frame.p_target_object;
    }

    public string[] GetUseTargetNames()
    {
        // The target group is found by the name of the Target enum value. Without it an empty
        // array is returned rather than null, so callers can loop over the result directly.
        fcFrameType target_type = _cut_scene_frame.GetChild(fcE_CutSceneType_OnlyOne.Target.ToString()) as fcFrameType;
        if(target_type == null)
        {
            return new string[0];
        }

        List<string> list = new List<string>();
        for (int i = 0; i < target_type.Count; ++i)
        {
            fcFrameTarget target = target_type[i] as fcFrameTarget;
            list.Add(target.p_target_name);
        }

        return list.ToArray();
    }


}

/*******************************************************************************
- 최상위 Frame Root
*******************************************************************************/
[System.Serializable]
public class fcCutSceneFrame : fcFrameRoot
{
    /// <summary>
    /// Defaults that _Load replaces with the MaxTime and FrameRate attributes; the playback code
    /// below does not read them.
    /// </summary>
    public float _max_time = 5.0f;
    public float _frame_rate = 10.0f;

    /// <summary>
    /// The clock value from the previous Update; it starts at -1 so the first comparison never sees
    /// time going backwards.
    /// </summary>
    float _prev_time = -1.0f;
    
    /// <summary>
    /// Frames from every group except the four continuous tracks, sorted by time in Init;
    /// _current_index points at the next frame to fire.
    /// </summary>
    List<fcFrameBase> _frame_list = new List<fcFrameBase>();
    bool _is_start = true;
    float _start_delay = 0.0f;
    float _start_time = 0.0f;
    float _current_time = 0.0f;
    int _current_index = 0;

    /// <summary>
    /// Continuous tracks are sampled against the clock on every Update instead of firing once; when
    /// the XML holds several of one kind, Init keeps the last in child order.
    /// </summary>
    fcFrameTypeTranslation _frame_translation = null;
    fcFrameTypeRotation _frame_rotation = null;
    fcFrameTypeScale _frame_scale = null;

    fcFrameTypeUnityAnimation _frame_unity_animation = null;

    GameObject _target_object = null;

    public GameObject p_target_object
    {
        get { return _target_object; }
        set { _target_object = value; }
    }

    /// <summary>
    /// Maps an XML class type to a frame group class by adding the fcFrameType prefix, so
    /// "Translation" becomes fcFrameTypeTranslation, built with (name, node). A name with no
    /// matching type falls back to a plain fcFrameType. Without an assembly name, Type.GetType
    /// searches only the calling assembly and the core library.
    /// </summary>
    protected override fcFrameEdit _CreateClassType(string strClassType, string name, fcXmlNode node)
    {
        Type cls = System.Type.GetType("fcFrameType" + strClassType);
        if (cls == null)
        {
            return new fcFrameType(name, node);
        }
        else
        {
            return System.Activator.CreateInstance(cls, new object[]{ name, node }) as fcFrameEdit;
        }
    }
    
    protected override void _Load(fcXmlNode node)
    {
        node.GetAttr("MaxTime", ref _max_time);
        node.GetAttr("FrameRate", ref _frame_rate);
        node.GetAttr("StartDelay", ref _start_delay);
        // A positive StartDelay holds playback until that much time has passed; zero or a negative
        // value starts at once.
        _is_start = _start_delay > 0.0f ? false : true;
    }

    /// <summary>
    /// While a start delay is pending, time is only accumulated. On the step where the delay is
    /// reached, only the overshoot is added. For example, a delay of 0.5 with two 0.3 s steps gives
    /// a clock of 0.1 after the second step. After that, the tracks are sampled and each due frame
    /// fires in time order, so one long step can fire several frames.
    /// </summary>
    public void Update(float delta_time, GameObject gameObject)
    {
        if (_is_start == false)
        {
            _start_time += delta_time;
            if (_start_time >= _start_delay)
            {
                _is_start = true;
                delta_time = _start_time - _start_delay;
            }
            else
            {
                return;
            }
        }
        _current_time += delta_time;

        if (_frame_translation != null)
        {
            _frame_translation.Update(_current_time, gameObject);
        }
        if (_frame_rotation != null)
        {
            _frame_rotation.Update(_current_time, gameObject);
        }
        if (_frame_scale != null)
        {
            _frame_scale.Update(_current_time, gameObject);
        }
        if (_frame_unity_animation != null)
        {
            _frame_unity_animation.Update(_current_time, gameObject);
        }


        if (_current_index < _frame_list.Count)
        {
            // The index only moves forward, so each frame fires once while the clock rises; the
            // break stops before indexing past the end.
            while (_current_time >= _frame_list[_current_index].p_fTime)
            {
                // Target frames always receive the host object and camera shakes receive null.
                // Other frames act on the assigned target, or on the host when no target is set.
                if (_frame_list[_current_index] is fcFrameTarget)
                {
                    _frame_list[_current_index].Execute(gameObject, _current_time);
                }
                else if (_frame_list[_current_index] is fcFrameShakeCamera)
                {
                    _frame_list[_current_index].Execute(null, _current_time);
                }
                else
                {
                    _frame_list[_current_index].Execute(_target_object == null ? gameObject : _target_object, _current_time);
                }

                ++_current_index;
                if (_current_index >= _frame_list.Count)
                {
                    break;
                }
            }
        }

        // If the clock is ever lower than on the previous call, firing restarts from the first
        // frame.
        if(_current_time < _prev_time)
        {
            _current_index = 0;
        }
        _prev_time = _current_time;
    }

    /// <summary>
    /// Resets the clock and the delay state, then rebuilds the play lists from the loaded children,
    /// so calling it again restarts playback. The translation, rotation, scale and Unity animation
    /// groups become tracks, and the frames of every other group are flattened into one list.
    /// Sorting by p_fTime lets Update stop at the first frame still in the future.
    /// </summary>
    public void Init()
    {
        _current_time = 0;
        _current_index = 0;
        _prev_time = -1.0f;
        _is_start = _start_delay > 0 ? false : true;
        _start_time = 0f;

        _frame_translation = null;
        _frame_rotation = null;
        _frame_scale = null;

        _frame_list.Clear();
        for (int i = 0; i < p_list_child.Count; ++i)
        {
            fcFrameType frame_type = p_list_child[i] as fcFrameType;
            if (frame_type is fcFrameTypeTranslation)
            {
                _frame_translation = frame_type as fcFrameTypeTranslation;
            }
            else if (frame_type is fcFrameTypeRotation)
            {
                _frame_rotation = frame_type as fcFrameTypeRotation;
            }
            else if (frame_type is fcFrameTypeScale)
            {
                _frame_scale = frame_type as fcFrameTypeScale;
            }
            else if (frame_type is fcFrameTypeUnityAnimation)
            {
                _frame_unity_animation = frame_type as fcFrameTypeUnityAnimation;
            }
            else
            {
                for (int j = 0; j < frame_type.Count; ++j)
                {
                    _frame_list.Add(frame_type[j] as fcFrameBase);
                }
            }
        }

        _frame_list.Sort(new System.Comparison<fcFrameBase>(
            delegate (fcFrameBase x, fcFrameBase y)
            {
                return x.p_fTime.CompareTo(y.p_fTime);
            }
        )
        );
    }


    /// <summary>
    /// Walks every group, the tracks included, and concatenates each frame's preload list. Null or
    /// empty lists are skipped, and names are not de-duplicated.
    /// </summary>
    public List<string> GetPreloadListAll()
    {
        List<string> list = new List<string>();

        foreach(fcFrameEdit type_edit in p_list_child)
        {
            var frame_type = type_edit;
            for (int i = 0; i < frame_type.Count; ++i)
            {
                var fb = frame_type[i] as fcFrameBase;

                var fb_list = fb.GetPreloadList();
                if (fb_list == null || fb_list.Count <= 0)
                    continue;

                list.AddRange(fb_list);
            }
        }

        return list;
    }
}


///
/// 컷신의 특정 시간때 조작을 할 게임 오브젝트 정보
///
public class fcCutSceneManager : fcSingleton<fcCutSceneManager>
{
    /// <summary>
    /// Everything needed to put one target back: world position and rotation, local scale, the
    /// animation to resume and its time, each animation state's speed, and the active flags of the
    /// object tree and its renderers.
    /// </summary>
    private class fcInnerBackupInfo
    {
        public GameObject _target_object = null;

        public Vector3      _position = Vector3.zero;
        public Quaternion   _rotation = Quaternion.identity;
        public Vector3      _scale = Vector3.one;
        public string _last_animation = string.Empty;
        public float _last_animation_time = 0f;

        public List<KeyValuePair<AnimationState, float>> _animation_speed = new List<KeyValuePair<AnimationState, float>>();

        public List<KeyValuePair<Renderer, bool>> _renderer_active = new List<KeyValuePair<Renderer, bool>>();
        public List<KeyValuePair<GameObject, bool>> _game_object_active = new List<KeyValuePair<GameObject, bool>>();
    }

    /// <summary>
    /// While the live instance is non-null, Update counts _play_time down.
    /// </summary>
    GameObject  _play_cut_scene = null;
    float       _play_time = 0.0f;
    
    List<fcInnerBackupInfo> _backup_list = new List<fcInnerBackupInfo>();
    Camera _backup_camera = null;

    bool _is_cut_scene = false;
    public bool p_is_cut_scene { get { return _is_cut_scene; } }

    /// <summary>
    /// Records activeSelf for the object and, recursively, for each descendant, parents before
    /// children. It also records the enabled flag of each Renderer found; iterating a Transform
    /// yields its direct children.
    /// </summary>
    void _BackupActive(
        GameObject parent,
        List<KeyValuePair<GameObject, bool>> game_object_active,
        List<KeyValuePair<Renderer, bool>> renderer_active
        )
    {
        game_object_active.Add(new KeyValuePair<GameObject, bool>(parent, parent.activeSelf));

        Renderer renderer = parent.GetComponent<Renderer>();
        if(renderer != null)
        {
            renderer_active.Add(new KeyValuePair<Renderer, bool>(renderer, renderer.enabled));
        }

        foreach (Transform child in parent.transform)
        {
            _BackupActive(child.gameObject, game_object_active, renderer_active);
        }
    }

    /// <summary>
    /// Starts the named cut scene; if the prefab cannot be loaded, nothing changes. The main camera
    /// is captured and hidden before the prefab is instantiated, so the cut-scene cameras take
    /// over. Targets are backed up before heroes switch to BattleIdle, so the saved animation is
    /// the one they had in battle.
    /// </summary>
    public void PlayCutScene(string cut_scene_name, float play_time, Vector3 position, Quaternion rotation)
    {
        GameObject cut_scene_prefab = fcResourceManager.Instance.LoadPrefab(cut_scene_name);
        if (cut_scene_prefab == null)
            return;

        _backup_camera = Camera.main;
        if (_backup_camera != null)
        {
            _backup_camera.gameObject.SetActive(false);
        }

        _play_cut_scene = UnityEngine.Object.Instantiate(cut_scene_prefab, position, rotation);

        // Two-bone skinning is used during the cut scene; EndCutScene sets one bone again only on
        // Low quality.
        QualitySettings.blendWeights = BlendWeights.TwoBones;

		List<Camera> camera_list = new List<Camera>();
		fcGameObject.FindComponentsInchild<Camera>(_play_cut_scene, ref camera_list);

        if (_backup_camera != null)
        {
            // Cut-scene cameras take the hidden camera's background colour.
            foreach(var camera in camera_list)
            {
                camera.backgroundColor = _backup_camera.backgroundColor;
            }
        }

		foreach(var camera in camera_list)
		{
            // culling mask 조절 
            camera.cullingMask = 0;
            // Each camera renders only named layers 0 to 30 that are not among the six excluded
            // names. LayerToName gives an empty name for unnamed layers, which are skipped.
            for (int i = 0; i < 31; ++i)
            {
                string layer_name = LayerMask.LayerToName(i);
                if (layer_name.Length == 0)
                    continue;

                if (layer_name == "UI" || 
                    layer_name == "UI_NORMAL" || 
                    layer_name == "UI_GLOBAL" || 
                    layer_name == "Character" ||
                    layer_name == "NotPicking" ||
                    layer_name == "Default" )
                {
                    continue;
                }

                camera.cullingMask |= 1 << i;
            }

			fcIBL.SetPostImageProcess(camera.gameObject, true);
		}

        fcCutSceneEditor[] cut_scene_edit_list = _play_cut_scene.GetComponentsInChildren<fcCutSceneEditor>();
        Dictionary<string, string> target_list = new Dictionary<string, string>();
        // The dictionary keeps each name once, even when several timelines in the instance use it.
        foreach (fcCutSceneEditor edit in cut_scene_edit_list)
        {
            string[] target_names = edit.GetUseTargetNames();

            foreach (string name in target_names)
            {
                if (false == target_list.ContainsKey(name))
                {
                    target_list.Add(name, name);
                }
            }
        }

        // 업데이트시 이동시킬 타겟 오브젝트들
        List<GameObject> target_object_list = new List<GameObject>();
		foreach (string target_name in target_list.Values)
		{
            // Names that GameObject.Find cannot resolve are dropped, so those objects are not
            // restored.
            GameObject target_object = GameObject.Find(target_name);
			if(target_object != null)
			{
				target_object_list.Add(target_object);
			}
		}

        // Player heroes with a live object are added too, so they are restored even if no timeline
        // names them.
        foreach(fcCharacter ch in fcBattleManager.Instance.p_character_list.Values)
        {
            if(ch.p_IsPlayerHero && ch.m_GameObject != null)
            {
                target_object_list.Add(ch.m_GameObject);
            }
        }


        // 백업해두고 컷신 플레이후 돌려놔줄 정보들
        _backup_list.Clear();
        foreach (var target_object in target_object_list)
        {
            fcInnerBackupInfo info = new fcInnerBackupInfo();

            info._target_object = target_object;
            info._position = target_object.transform.position;
            info._rotation = target_object.transform.rotation;
            info._scale = target_object.transform.localScale;

            // Starts below any real weight, so the first enabled state is always taken.
            float last_weight = -1.0f;

            Animation animation = target_object.GetComponent<Animation>();
            // Targets without an Animation component save no animation state. The enabled state with
            // the highest weight is saved as the animation to resume.
            if (animation != null)
            foreach (AnimationState animation_state in animation)
            {
                if (animation_state.enabled == true && 
                    animation_state.weight > last_weight)
                {
                    last_weight = animation_state.weight;
                    info._last_animation = animation_state.name;
                    info._last_animation_time = animation_state.time;
                }

                info._animation_speed.Add(new KeyValuePair<AnimationState, float>(animation_state, animation_state.speed));
            }

            _BackupActive(target_object, info._game_object_active, info._renderer_active);

            _backup_list.Add(info);
        }


        foreach (fcCharacter ch in fcBattleManager.Instance.p_character_list.Values)
        {
            if (ch.p_IsPlayerHero && ch.m_GameObject != null)
            {
                ch.m_AnimationController.Play("BattleIdle");
            }
        }

        _play_time = play_time;
        // This flag lets EndCutScene restore the battle UI only after a cut scene has really
        // started.
        _is_cut_scene = true;

        // turn off ui
        if(fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.LoadCutSceneUI();
        }
    }

    /// <summary>
    /// Counts the play time down; for example, with 3 s the cut scene ends on the first call after
    /// more than 3 s have passed in total.
    /// </summary>
    public void Update()
    {
        if (_play_cut_scene == null)
        {
            return;
        }

        _play_time -= Time.deltaTime;
        if (_play_time < 0.0f)
        {
            EndCutScene();
        }
    }

    /// <summary>
    /// Saved targets are unparented first, since SetTarget may have attached them and Destroy would
    /// take them with the instance. Their transform, active flags, renderers, animation speeds and
    /// last animation time are then put back. Entries whose objects are gone are skipped. With no
    /// cut scene running, it still clears the backup, re-enables any saved camera and resets the
    /// flag.
    /// </summary>
    public void EndCutScene()
    {
        if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.Low)
        {
            QualitySettings.blendWeights = BlendWeights.OneBone;
        }
        _play_time = 0.0f;
        if (_play_cut_scene != null)
        {
            foreach (var backup_info in _backup_list)
            {
                if (backup_info == null)
                    continue;

                if (backup_info._target_object == null)
                    continue;

                backup_info._target_object.transform.parent = null;
                backup_info._target_object.transform.position = backup_info._position;
                backup_info._target_object.transform.rotation = backup_info._rotation;
                backup_info._target_object.transform.localScale = backup_info._scale;
                
                foreach (var item in backup_info._game_object_active) {
                    if (item.Key != null) {
                        item.Key.SetActive(item.Value);
                    }
                }

                foreach (var item in backup_info._renderer_active) {
                    if (item.Key != null) {
                        item.Key.enabled = item.Value;
                    }
                }

                foreach (var item in backup_info._animation_speed) {
                    if (item.Key != null) {
                        item.Key.speed = item.Value;
                    }
                }

                Animation animation = backup_info._target_object.GetComponent<Animation>();
                if (animation != null)
                {
                    animation.Play(backup_info._last_animation);
                    AnimationState animationState = animation[backup_info._last_animation];
                    if (animationState != null)
                    {
                        animationState.time = backup_info._last_animation_time;
                    }
                }
            }

            UnityEngine.Object.Destroy(_play_cut_scene);
            _play_cut_scene = null;
        }
        
        _backup_list.Clear();

        if (_backup_camera != null)
        {
            if (_backup_camera.gameObject != null)
            {
                _backup_camera.gameObject.SetActive(true);
            }
            _backup_camera = null;
        }

        // turn on ui
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null && _is_cut_scene == true)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.EndCutSceneUI();
        }
        _is_cut_scene = false;

    }

}
