/*
 * Forwards initialization, requests and dispatch to the instance from
 * fcSingleton<WebApiWWW>.Instance, so callers only use WebApi while WebApiWWW owns the request
 * component.
 */
using UnityEngine;

/// <summary>
/// WWW 오브젝트를 생성하고 요청, 결과처리를 한다.
/// </summary>
public class WebApi : fcSingleton<WebApi>
{
    public WebApi()
    {

    }

    public void Initialize()
    {
        fcSingleton<WebApiWWW>.Instance.Initialize();
    }

    public void Request(WebApiPacket packet, bool show_loading = false)
    {
        fcSingleton<WebApiWWW>.Instance.Request(packet, show_loading);
    }

    public void Dispatch()
    {
        fcSingleton<WebApiWWW>.Instance.Dispatch();
    }
}
