/*
 * Base for skill scroll views: it creates items under the Items child and lays them out two per
 * row, then positions the grid from the size of the screen's Window sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_PlayerSkill_SortItem : MonoBehaviour
{
    GameObject _go_item;

    void Awake()
    {
        _go_item = fcGameObject.FindChild(gameObject, "Items");
    }

    protected T AddItem<T>(string prefab_name) where T : Component
    {
        return fcSingleton<fcUIManager>.Instance.CreateUI<T>(_go_item.transform, prefab_name, true);
    }

    protected void SortItem(int ItemWidth, int ItemHeight)
    {
        int x_count = 0;
        int y_count = 1;
        float now_width = 40.0f;
        float now_height = 0.0f;

        UISprite window_sprite = null;
        fcGameObject.FindComponent<UISprite>(fcSingleton<fcUIManager>.Instance.p_playerskill_ui.gameObject, "Window", ref window_sprite, false);

        // Items go left to right, two per row, 10 apart; with width 300 and height 100 they land
        // at (40,0), (350,0), (40,-110), (350,-110).
        foreach (Transform item in _go_item.transform)
        {
            if (x_count > 1)
            {
                now_width = 40.0f;
                x_count = 0;
                now_height -= (ItemHeight + 10);
                y_count++;
            }

            item.transform.localPosition = new Vector3(now_width, now_height, 0.0f);
            now_width += ItemWidth + 10;
            x_count++;
        }

        // Shifts the grid left by half the spare window width and up by the window height less two
        // item heights.
        _go_item.transform.localPosition = new Vector3((int)(-(window_sprite.width - ItemWidth) / 2), (int)(window_sprite.height - (ItemHeight * 2)), 0);
    }

    public void DeleteItemAll()
    {
        List<GameObject> items = new List<GameObject>();
        // Finds items by prefab name under this object and destroys each one.
        fcGameObject.FindChilds(gameObject, "PlayerSkill_Skill_Item", ref items);

        foreach (GameObject item in items)
        {
            Destroy(item);
        }
    }
}
