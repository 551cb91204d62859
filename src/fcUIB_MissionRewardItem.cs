/*
 * A mission reward marker whose ProgressAni highlight starts hidden. UpdateSector sets the first
 * child sprite to "_Normal" and, after 0.2 seconds, sets the highlight's state. Because curSector
 * is always false, the highlight stays hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fcUIB_MissionRewardItem : MonoBehaviour
{
    UISprite _current;

    void Awake()
    {
        fcGameObject.FindComponent(gameObject, "ProgressAni", ref _current);
        _current.gameObject.SetActive(false);
    }

    public void UpdateSector()
    {
        // This may return the highlight sprite itself if it comes first among the children.
        UISprite sprite = gameObject.GetComponentInChildren<UISprite>();

        bool curSector = false;
        sprite.spriteName = GetSprite(curSector);
        sprite.MakePixelPerfect();
        StartCoroutine(ActiveCurrent(curSector));
    }

    IEnumerator ActiveCurrent(bool active)
    {
        yield return new WaitForSeconds(0.2f);
		_current.gameObject.SetActive(active);
    }

    string GetSprite(bool cur_sector)
    {
        return (cur_sector ? "_Over" : "_Normal");
    }
}
