/*
 * Sends each WebApiPacket over Unity's WWW in its own coroutine and routes the outcome back to the
 * packet's callbacks. Request can show the loading indicator, then starts the coroutine. The
 * coroutine builds the URL, body and headers from the packet, waits for the reply and parses the
 * JSON. A transport error or an unrecognised reply shape goes to OnExceptionOccurred. A data
 * object, an error object or an empty body goes to OnResponded, whose success flag is whether the
 * packet's Error is null.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;

using Facebook.MiniJSON;

/// <summary>
/// WWW 오브젝트를 사용하여 요청을 보내는 컴포넌트
/// </summary>
public class WebComponent : MonoBehaviour
{
    public WebComponent()
    {
    }

    /// <summary>
    /// 게임 오브젝트의 컴포넌트에 의해서 요청 코루틴이 수행된다.
    /// </summary>
    public IEnumerator request(WebApiPacket packet)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        byte[] body = null;

        string path = packet.RequestUri;
        // GET sends the parameters in the query string; every other method sends them as a JSON
        // body.
        if (packet.Method != WebApiPacket.MethodType.GET)
        {
            // Non-POST methods are named in both the path and an original_action parameter, e.g. a
            // PUT to .../items goes to .../items/action/PUT; the Add changes the packet itself, so
            // requesting the same packet twice throws on the duplicate key.
            if (packet.Method != WebApiPacket.MethodType.POST)
            {
                // POST를 제외한 다른 방식으로는 XXX HTTP API만 사용가능함, GET은 제외
                path += "/action/" + packet.Method;
                packet.Parameters.Add("original_action", packet.Method.ToString());
            }
            var serializedData = Json.Serialize(packet.Parameters);
            body = System.Text.Encoding.UTF8.GetBytes(serializedData);
            headers.Add("Content-Type", "application/json");
        }
        else
        {
            // QueryString is rebuilt from Parameters on each read, and an empty dictionary gives
            // an empty string, so then no '?' is appended.
            if (!string.IsNullOrEmpty(packet.QueryString))
            {
                path += '?' + packet.QueryString;
            }
        }

        // WebApiPacket's CreateAuthorizeParameter throws NotSupportedException, so an Authorized
        // packet needs a subclass that overrides it.
        if (packet.Authorized)
        {
            headers.Add("Authorization", packet.CreateAuthorizeParameter());
        }

        // A non-null body makes WWW send a POST, which is why the other methods travel in the
        // path.
        WWW www = new WWW(path, body, headers);
        yield return www;

        string error = www.error;
        string response = www.text;
        // A transport error ends the coroutine without reading the body.
        if (!string.IsNullOrEmpty(error))
        {
            packet.OnExceptionOccurred("exception occurred in the request.");
            yield break;
        }

        // 응답에 대한 파싱
        if (!string.IsNullOrEmpty(response))
        {
            // A top-level value that is not a JSON object, such as an array, leaves json null and
            // is reported as invalid.
            var json = Json.Deserialize(response) as Dictionary<string, object>;
            bool invalidResponse = false;
            object data;
            if (json == null)
            {
                // 응답이 딕셔너리 구조가 아님.
                invalidResponse = true;
            }
            else if (json.TryGetValue("data", out data))
            {
                Dictionary<string, object> deserializedData = data as Dictionary<string, object>;
                if (deserializedData != null)
                {
                    // 정상 처리됨.
                    packet.Deserialize(deserializedData);
                    // Deserialize runs before OnResponded so the handlers see the parsed fields;
                    // success is true only if Error was not set before.
                    packet.OnResponded();
                }
                else
                {
                    // 데이터 필드가 딕셔너리 구조가 아님.
                    invalidResponse = true;
                }
            }
            else
            {
                // 응답에 데이터 필드가 없음
                object errorObject = null;
                if (json.TryGetValue("error", out errorObject))
                {
                    Dictionary<string, object> deserializedData = errorObject as Dictionary<string, object>;
                    if (deserializedData != null)
                    {
                        // 응답에 대한 파싱
                        sbyte code = 0;
                        object codeObject;
                        if (deserializedData.TryGetValue("code", out codeObject))
                        {
                            // Convert.ToSByte throws OverflowException for values outside
                            // -128..127; a missing code, subcode or message stays 0, 0 or empty.
                            code = Convert.ToSByte(codeObject);
                        }

                        sbyte subcode = 0;
                        object subcodeObject = null;
                        if (deserializedData.TryGetValue("subcode", out subcodeObject))
                        {
                            subcode = Convert.ToSByte(subcodeObject);
                        }

                        string message = string.Empty;
                        object messageObject = null;
                        if (deserializedData.TryGetValue("message", out messageObject))
                        {
                            message = Convert.ToString(messageObject);
                        }

                        packet.Error = new WebApiPacket.ErrorProperty(code, subcode, message);
                        // Error is now non-null, so Responded receives false.
                        packet.OnResponded();
                    }
                    else
                    {
                        // 에러 필드가 딕셔너리 구조가 아님.
                        invalidResponse = true;
                    }
                }
                else
                {
                    // 정의된 응답 형식이 아님.
                    invalidResponse = true;
                }
            }

            if (invalidResponse)
            {
                packet.OnExceptionOccurred("response code :" + www.responseHeaders["STATUS"]);
            }
        }
        else
        {
            // An empty body counts as a response without data: Deserialize is skipped, and the
            // success flag depends only on Error.
            packet.OnResponded();
        }
    }

    /// <summary>
    /// 요청을 처리한다.
    /// </summary>
    public void Request(WebApiPacket packet, bool show_loading)
    {
        if (show_loading)
        {
            // Later, OnResponded hides the indicator only in some scenes and only when the
            // packet's _hide_indicator is set. OnExceptionOccurred also hides it. Both do so only
            // when the packet has subscribers.
            fcSingleton<fcUIManager>.Instance.p_loading.Show(true, false);
        }

        StartCoroutine(request(packet));
    }
}
