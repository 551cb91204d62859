/*
 * Creates a WebApi GameObject that is kept across scene loads and carries a WebComponent, then
 * hands each packet to that component; Initialize must run before Request, which uses it.
 */
using UnityEngine;

/// <summary>
/// WWW 오브젝트를 생성하고 요청, 결과처리를 한다.
/// </summary>
public class WebApiWWW : fcSingleton<WebApiWWW>
{
    GameObject _wwwObject;
    WebComponent _wwwComponent;

    public WebApiWWW()
    {
    }

    public void Initialize()
    {
        _wwwObject = new GameObject("WebApi");
        _wwwComponent = _wwwObject.AddComponent<WebComponent>();
        GameObject.DontDestroyOnLoad(_wwwObject);
    }

    public void Request(WebApiPacket packet, bool show_loading = true)
    {
        _wwwComponent.Request(packet, show_loading);
    }

    public void Dispatch()
    {
    }
}
