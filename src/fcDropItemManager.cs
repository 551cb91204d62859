/*
 * Animates reward drops from a monster's position to the character who picks them up, and cleans
 * up their effect objects. DropItem records a drop, builds its visuals through CreateEffect and
 * queues it; Update, which must be called each frame, moves every queued drop through a timed arc,
 * a short hop, a hover and a final flight to its getter. Finished or abandoned drops are collected
 * in a separate list and destroyed after each pass, and Clear tears everything down at once.
 * SetGetter lets a waiting drop be assigned to a character later.
 */
using UnityEngine;
using System.Collections.Generic;


public class fcDropitemManager : fcSingleton<fcDropitemManager>
{
    /// <summary>
    /// Per-drop state shared by DropItem, CreateEffect and Update_DropItem_Pos: the spawned
    /// objects, the three control points of the current curve, the elapsed time that selects the
    /// phase, and the reward the drop represents.
    /// </summary>
    class fcDropItemPosInfo
    {
        public fcEffectObject item;        // 아이템 에셋
        public fcEffectObject effect;        // 아이템 이펙트
        public fcEffectObject light_line;

        public Vector3 s_pos;           // 아이템 시작위치
        public Vector3 e_pos;           //아이템 도착위치
        /// <summary>
        /// Middle control point of a quadratic Bezier curve; the curve only reaches halfway toward
        /// it at its midpoint.
        /// </summary>
        public Vector3 h_pos;           //아이템 궤적 꼭짓점 위치

        public fcCharacter getter;      // 먹는 사람

        public string item_name;        //아이템 이름

        public fcRewardData data;
        /// <summary>
        /// Measured in seconds since the drop was queued and compared against the phase limits in
        /// Update_DropItem_Pos; SetGetter and the end of the arc phase overwrite it.
        /// </summary>
        public float time;              // 위치 보간 시간
        /// <summary>
        /// Makes the light pillar for a high-grade drop get created only on the first frame of the
        /// hover phase.
        /// </summary>
        public bool first_done;
        public fcE_ITEM_GRADE grade; //아이템 등급

        /// <summary>
        /// Moves the item and its grade effect together; either may be unset, because CreateEffect
        /// skips them for unknown data or reward types.
        /// </summary>
        public void SetPos( Vector3 pos ){
            if( item != null )
                item.gameObject.transform.position = pos;
            if( effect )
                effect.gameObject.transform.position = pos;
        }
    }

    /// <summary>
    /// Drops that finish during a pass are collected here and removed afterward, because removing
    /// from _drop_item_pos inside its foreach would throw an InvalidOperationException.
    /// </summary>
    List<fcDropItemPosInfo> _delete_pos = new List<fcDropItemPosInfo>();
    List<fcDropItemPosInfo> _drop_item_pos = new List<fcDropItemPosInfo>();
    Vector3                 _cross = Vector3.zero;

    public void Update()
    {
        // Skips the pass entirely when no drop is queued.
        if ( _drop_item_pos.Count > 0 )
        {
            Update_DropItem_Pos();
        }
    }

    /// <summary>
    /// Spawns no object: it only adds a gold-typed floating number for the getter to the battle
    /// damage UI, with value as the amount shown.
    /// </summary>
    public void DropGold(fcCharacter getter , int value = 0)
    {
        fcUIB_DamageInfo ui_info = new fcUIB_DamageInfo();
        ui_info.target = getter;
        ui_info.damage = value;
        ui_info.eType = fcE_DAMAGE_TYPE.Gold;
        ui_info.is_skill = false;
        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_damageUIMgr.Add(ui_info);
    }

    /// <summary>
    /// Queues a drop that starts at drop_pos and lands at a random spot up to 1.5 units away on
    /// each horizontal axis. The apex control point sits 3 units above the midpoint, so a drop from
    /// (0,0,0) that lands at (1,0,1) passes (0.5,1.5,0.5) halfway through the arc.
    /// </summary>
    public void DropItem(fcCharacter getter , fcRewardData data, Vector3 drop_pos)
    {
        fcDropItemPosInfo info = new fcDropItemPosInfo();
        info.getter = getter;
        info.s_pos = drop_pos;
        info.data = data;

        if( _cross == Vector3.zero ){
            Vector3 dir = Camera.main.gameObject.transform.position - drop_pos;                    // 몹에서 캐릭터로 향하는 벡터
            _cross = Vector3.Cross( dir , Vector3.up );                    // 몹에서 캐릭터로 향하는 벡터에 수직인 벡터
            _cross.Normalize();
        }

        info.e_pos = drop_pos + new Vector3( Random.Range(-1.5f,1.5f) , 0 , Random.Range(-1.5f,1.5f) );
        // The randomized point goes through the stage's terrain lookup, which writes the landing
        // position back into e_pos.
        fcSingleton<fcStageManager>.Instance.GetTerrainPosition(info.e_pos, out info.e_pos);

        info.h_pos = (info.s_pos + info.e_pos) / 2;
        info.h_pos.y += 3;

        // Must run before the drop is queued, because it fills in the item, effect, name and grade
        // that Update reads.
        CreateEffect( info );
            
        _drop_item_pos.Add( info );
    }

    public void DropPotion(Vector3 drop_pos)
    {
        // Potions go to the player hero with reward value 0, so they carry no name and skip the
        // pickup message.
        DropItem( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero , new fcRewardData(fcE_REWARD_TYPE.Potion,0,0), drop_pos);
    }

    /// <summary>
    /// Assigns a getter to the first queued drop whose reward value equals key. Time becomes 3.3 s,
    /// which falls inside the hover phase (0.8–3.8 s), so the drop skips any remaining arc and
    /// starts flying to the getter about 0.5 s later; a drop already past 3.8 s moves back into the
    /// hover phase.
    /// </summary>
    public void SetGetter( int key , fcCharacter getter )
    {
        fcDropItemPosInfo item = _drop_item_pos.Find( pos => pos.data.value == key );
        if ( item != null ){
            item.getter = getter;
            item.time = 3.3f; //! 바로 먹는 형태를 만들기 위해
        }
    }

    private void Update_DropItem_Pos()
    {
        // The phase limits add up: arc until 0.5 s, hop until 0.8 s, hover until 3.8 s, then the
        // flight to the getter.
        float FlightTime = 0.5f;
        float FallTime = 0.3f+FlightTime;
        float EndTime = 3f+FallTime;

        foreach( var item in _drop_item_pos )
        {
            item.time += Time.deltaTime;

            // A drop whose visual was never created is discarded after the arc time instead of
            // waiting for a getter.
            if( item.item == null ){
                if( item.time > FlightTime ){
                    _delete_pos.Add(item);
                }
                continue;
            }

            if( item.time < FlightTime )
            {
                float t = item.time / FlightTime;
                // Near the end of the arc the curve is rebuilt as a small hop. The hop starts at
                // the item's current position, ends 0.3 units further in the direction from the
                // old start to the old end, and peaks 0.5 above its midpoint. Time is clamped to
                // FlightTime so the next frame begins the hop phase.
                if (t > 0.9f){
                    t = 1;
                    item.time = FlightTime;
                    
                    Vector3 dv = item.e_pos - item.s_pos;
                    
                    item.s_pos = item.item.gameObject.transform.position;
                    item.e_pos = item.item.gameObject.transform.position + dv.normalized*0.3f;

                    item.h_pos = (item.s_pos + item.e_pos) / 2;
                    item.h_pos.y += 0.5f;
                }
                // Quadratic Bezier weights; they always sum to 1, so t = 0.5 gives 0.25, 0.5 and
                // 0.25.
                float p1 = (1 - t) * (1 - t);
                float p2 = 2 * t * (1 - t);
                float p3 = t * t;
                item.SetPos( item.s_pos * p1 + item.h_pos * p2 + item.e_pos * p3);
            }
            else if (item.time < FallTime)
            {
                // Hop progress: at time 0.65 s, t = (0.65 − 0.5) / 0.3 = 0.5, the midpoint of the
                // hop.
                float t = (item.time-FlightTime)/(FallTime - FlightTime);
                float p1 = (1 - t) * (1 - t);
                float p2 = 2 * t * (1 - t);
                float p3 = t * t;
                item.SetPos( item.s_pos * p1 + item.h_pos * p2 + item.e_pos * p3 );
            }
            else if ( item.time < EndTime ) {
                // Epic and higher grades get a light pillar once, pointed upward; it is destroyed
                // when the drop starts flying to its getter, or in Clear.
                if( !item.first_done ){
                    item.first_done = true;
                    if ( item.grade >= fcE_ITEM_GRADE.Epic) {
                        // 드랍아이템 에픽 레전드 빛기둥 연출
                        item.light_line = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItemLegendLight, item.item.transform.position, Quaternion.identity, 1.0f);
                        if (item.light_line != null)
                        {
                            item.light_line.transform.forward = Vector3.up;
                        }
                    }
                }
            }
            else 
            {
                // A drop without a getter waits here until one is assigned, while the remaining
                // drops keep being processed.
                if( item.getter == null ){
                    continue;
                }

                // Removes the pillar once the item starts moving; after Unity destroys it, its
                // overloaded null comparison returns true, so later frames skip this step.
                if (item.light_line != null)
                {
                    GameObject.Destroy(item.light_line.gameObject);
                }

                if( item.item == null ){
                    _delete_pos.Add(item);
                }
                else
                {
                    // The target point is the getter's position raised by half the player hero's
                    // height, approached at 12 units per second; an item 6 units away arrives in
                    // about 0.5 s.
                    Vector3 t = item.getter.p_Position;
                    t.y += fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_fHeightSize/2;
                    item.SetPos( Vector3.MoveTowards( item.item.gameObject.transform.position,
                                                      t , 12*Time.deltaTime ));
                    // Coming within 0.1 units counts as pickup: the sound plays, the pickup effect
                    // spawns and the drop is queued for deletion.
                    if ( (item.item.gameObject.transform.position - t).magnitude < 0.1f ){
                        // 상자 획득 SFX
                        fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.GetItem, true);

                        _delete_pos.Add(item);

                        fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItemGetEffect, item.item.transform.position, Quaternion.identity, 1.0f);

                        // Potions and drops without reward data stop here, after the pickup effect
                        // but before the grade box animation and the message.
                        if ( item.data == null || item.data.type == fcE_REWARD_TYPE.Potion )
                            continue;

                        // 메시지 띄움.
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.DropBoxAni(item.grade);
                        {
                             //"[ffff00ff]<정예>[ffffffff]<b>파멸의 반지</b>[-][-] 획득!"
                            fcGameText.Replace("GT_Item_Get_Message", "{name}", fcItemManager.GetItemGradeColorString(item.grade)+"["+item.item_name+"][-]");
                            // The message text is read from fcGameText.p_temp_text right after the
                            // Replace call.
                            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_message.AddMessage(fcGameText.p_temp_text);
                        }

                    }
                }
            }
        }

        // The item and grade effect are destroyed here; the light pillar is handled in the getter
        // branch and in Clear.
        foreach( var item in _delete_pos ){
            if( item.item != null )
                GameObject.Destroy( item.item.gameObject );
            if( item.effect != null )
                GameObject.Destroy( item.effect.gameObject );
            _drop_item_pos.Remove( item );
        }

        _delete_pos.Clear();
    }

    /// <summary>
    /// Chooses and spawns a drop's visuals by reward type. An unknown item or skill id returns
    /// early and leaves item null, so Update discards the drop after the arc time. Every visual
    /// spawns at the player hero's position, and the first Update moves it onto the arc.
    /// </summary>
    void CreateEffect(fcDropItemPosInfo info)
    {
        if (info.data.type == fcE_REWARD_TYPE.Item)
        {
            fcDataInfoItem infoItem = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(info.data.value, fcE_DATAINFO_TYPE.Item);
            if (infoItem == null)
            {
                return;
            }

            info.item_name = infoItem._name;
            info.grade = infoItem.p_item_grade;

            // NOTE : 레이드시 전 파티원에게 아이템 드롭을 알림
            fcE_ITEM_GRADE grade = info.grade;
            // Effect names go only up to Legend, so higher grades reuse the Legend effect;
            // info.grade keeps the real grade for the pillar and the message.
            if ( grade > fcE_ITEM_GRADE.Legend )
                grade = fcE_ITEM_GRADE.Legend; // 유니크부터는 레전드 연춮

            // In raids, drops of Epic or higher (after clamping) are announced to the party by
            // item id.
            if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
            {
                // 레이드외의 미션에서는 전파 하지 않는다.
                if (grade >= fcE_ITEM_GRADE.Epic && info.data != null)
                {
                    // 레이드일때만 에픽부터 전파
                    fcSingleton<fcUIManager>.Instance.p_chat.PartyHerald(info.data.value);
                }
            }

            // grade.ToString() gives the enum name, so Epic yields "Eff_Drop_Item_Epic", the same
            // names PreloadBattleResource lists.
            info.effect = fcSingleton<fcEffectManager>.Instance.CreateEffect("Eff_Drop_Item_" + grade.ToString(), 1.0f, 1.0f, true);

            if (infoItem.p_item_type == fcE_ITEM_TYPE.Equip)
            {
                // Equipment uses a prefab named after its equip slot; weapons and subweapons also
                // append the player hero's character type, so the model varies with that type.
                string path = "Eff_Drop_" + infoItem.p_item_equip_type.ToString();
                if (infoItem.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Weapon || infoItem.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.SubWeapon)
                {
                    path += "_" + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type.ToString();
                }
                info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(path, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f, 1.0f, true);
            }
            else if (infoItem.p_item_type == fcE_ITEM_TYPE.Avatar)
            {
                string path = "Eff_Drop_" + infoItem.p_item_avatar_type.ToString();
                if (infoItem.p_item_avatar_type == fcE_ITEM_AVATAR_TYPE.Weapon || infoItem.p_item_avatar_type == fcE_ITEM_AVATAR_TYPE.SubWeapon)
                {
                    path += "_" + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type.ToString();
                }
                info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(path, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f, 1.0f, true);
            }
            else if (infoItem.p_is_combine_material || infoItem.p_is_point_item)
            {
                info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItem_CombineMaterial, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
            }
            else if (infoItem.p_item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.Reinforce)
            {
                info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItem_ReInforce, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
            }
            else if (infoItem.p_is_sell_item)
            {
                info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItem_SellItem, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
            }
            else if (infoItem.p_is_artifact)
            {
                if (grade == fcE_ITEM_GRADE.Common) // 노말의 드랍 이펙트는 다르게 한다
                {
                    info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItem_Artifact1, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
                }
                else
                {
                    info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropItem_Artifact2, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
                }
            }
            // Tints every direct child's material with the clamped grade's color at full alpha,
            // setting only the shader properties the material has. Reading Renderer.material gives
            // each renderer its own material instance, so the shared asset stays unchanged.
            if (info.item != null)
            {
                Color color = fcItemManager.GetItemGradeColor(grade);
                color.a = 1.0f;
                foreach (Transform var in info.item.gameObject.transform)
                {
                    Material mat = var.gameObject.GetComponent<Renderer>().material;
                    if ( mat.HasProperty("_FresnelColor") )
                        mat.SetColor("_FresnelColor", color);
                    if ( mat.HasProperty("_Color") )
                        mat.SetColor("_Color", color);
                }
            }
        }
        else if (info.data.type == fcE_REWARD_TYPE.AngelStone)
        {
            // Angel stones are looked up as skill data by reward value; the stone's skill type
            // picks the effect, and the active-stone effect is the default.
            fcDataInfoSkill infoStone = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(info.data.value, fcE_DATAINFO_TYPE.Skill);
            if (infoStone == null)
            {
                return;
            }

            info.item_name = infoStone._name;

            fcE_EFFECT_TYPE type = fcE_EFFECT_TYPE.DropItem_Stone_Active;
            if (infoStone._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Passive)
            {
                type = fcE_EFFECT_TYPE.DropItem_Stone_Passive;
            }
            else if (infoStone._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Summon)
            {
                type = fcE_EFFECT_TYPE.DropItem_Stone_Summon;
            }
            else if (infoStone._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Ultimate)
            {
                type = fcE_EFFECT_TYPE.DropItem_Stone_Ultimate;
            }

            info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(type, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
        }
        else if (info.data.type == fcE_REWARD_TYPE.Potion)
        {
            info.item = fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.DropHp, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position, Quaternion.identity, 1.0f);
        }
    }

    /// <summary>
    /// Destroys every queued drop's objects, including the light pillar, which the end-of-pass
    /// deletion does not destroy, and empties both lists.
    /// </summary>
    public void Clear()
    {
        foreach (var item in _drop_item_pos)
        {
            if (item.item != null)
            {
                GameObject.Destroy(item.item.gameObject);
            }
            if (item.light_line != null)
            {
                GameObject.Destroy(item.light_line.gameObject);
            }
            if (item.effect != null)
            {
                GameObject.Destroy(item.effect.gameObject);
            }
        }

        _drop_item_pos.Clear();
        _delete_pos.Clear();
    }

    /// <summary>
    /// Lists the grade effect prefabs that CreateEffect can request. Indexing GetNames by the
    /// numeric grade gives the matching name only while grade values start at 0 and have no gaps,
    /// since GetNames orders names by value.
    /// </summary>
    public List<string> PreloadBattleResource()
    {
        List<string> prefab_list = new List<string>();
        string[] temp_array = System.Enum.GetNames(typeof(fcE_ITEM_GRADE));

        for (int i = (int)fcE_ITEM_GRADE.Common; i <= (int)fcE_ITEM_GRADE.Legend; ++i)
        {
            prefab_list.Add("Eff_Drop_Item_" + temp_array[i] + ".prefab");
        }

        return prefab_list;
    }
}
