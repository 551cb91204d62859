/*
 * Data and view for a dropped-item icon. Awake sets up a play-once position tween left disabled.
 * OnFinished hides the icon, starts the battle UI's drop-box animation with the stored grade and
 * destroys any attached effect.
 */
using UnityEngine;

public class fcUIB_DropItemData
{
    public fcCharacter target;
    public int key;
    public int index;
    public bool get_item = true;
}

public class fcUIB_DropItem : fcUIInstant
{
    TweenPosition _tp;
        
    UISprite _icon;
    fcE_ITEM_GRADE _grade;
    fcEffectObject _effect;

	void Awake()
    {
        fcGameObject.FindComponent(gameObject, "Icon", ref _icon);

        _tp = gameObject.GetComponent<TweenPosition>();
        _tp.style = UITweener.Style.Once;
        _tp.enabled = false;
    }

    void OnEnable()
    {
    }

	public override void SetData(object data)
	{
	}

    void OnFinished()
    {
        gameObject.SetActive(false);

        // _grade is whatever GetIcon last recorded.
        fcSingleton<fcUIManager>.Instance.p_battle_ui.DropBoxAni(_grade);

        if (_effect != null)
        {
            GameObject.Destroy(_effect.gameObject);
            _effect = null;
        }
    }

    /// <summary>
    /// Key 0 gives "Icon_03". Otherwise the item's grade is recorded for OnFinished, equipment
    /// gives "Icon_01", and unknown or non-equipment keys give an empty name.
    /// </summary>
    string GetIcon(int key)
    {
        if(key == 0)
            return "Icon_03";

        fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
        if (info == null)
            return string.Empty;
        _grade = info.p_item_grade;
        if (info.p_item_type == fcE_ITEM_TYPE.Equip)
            return "Icon_01";

        return string.Empty;
    }
}
