using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

using Facebook.MiniJSON;

/// <summary>
/// 조직체로서 API를 제공하기 위해서 공통 조건들이 정의됨.
/// 1. 요청시에 서명을 추가해야된다.
/// </summary>
public abstract class WebApiPacket
{
    public enum MethodType
    {
        GET,        // DOWNCAST
        PUT,        // UPCAST
        POST,       // UPCAST
        DELETE,     // DELETE
        HEAD,       // ETC
        OPTIONS,    // ETC
        TRACE       // DEBUG
    }

	/// <summary>
	/// This builder is shared by QueryString, RequestPath and Sign, so reading one of them resets
	/// what another was building.
	/// </summary>
	protected System.Text.StringBuilder _string_builder = new System.Text.StringBuilder();

	public bool	_hide_indicator = true;

    /// <summary>
    /// 에러 데이터를 위한 클래스
    /// </summary>
    public class ErrorProperty
    {
        public ErrorProperty(sbyte code, sbyte subcode, string message)
        {
            Code = code;
            Subcode = subcode;
            Message = message;
        }

        /// <summary>
        /// 응답에 대한 코드
        /// </summary>
        public sbyte Code { get; private set; }

        /// <summary>
        /// 응답에 대한 서브코드
        /// </summary>
        public sbyte Subcode { get; private set; }

        /// <summary>
        /// 응답에 대한 기본 메시지
        /// </summary>
        public string Message { get; private set; }
    }

    /// <summary>
    /// 요청에 대한 응답이 도착하면 발생되는 콜백
    /// </summary>
    public event Action<bool> Responded;

    /// <summary>
    /// 예외 발생시 호출되는 콜백
    /// </summary>
    public event Action<string> ExceptionOccurred;

    /// <summary>
    /// 인증이 필요한 요청인지?
    /// </summary>
    public bool Authorized { get; protected set; }

    /// <summary>
    /// 요청 방법(PUT, GET, POST, DELETE, HEAD, OPTIONS, TRACE, CONNECT)
    /// </summary>
    public MethodType Method { get; private set; }

    /// <summary>
    /// 요청 주소를 의미하는 프로토콜 스킴을 제외한 URI(<code>http://www.example.com:80/path?query#result</code>)
    /// </summary>
    public string BaseAddress { get; private set; }

    /// <summary>
    /// 요청 경로를 의미하는 쿼리스트링과 후위결과에 대하여 제외한 URI(<code>http://www.example.com:80/path?query#result</code>)
    /// </summary>
    public string Path { get; protected set; }

    /// <summary>
    /// 요청 경로. UTF-8 컨텐츠 인코딩을 사용해야된다.
    /// </summary>
    public string QueryString
    {
        get
        {
			string_Expension.Reset(_string_builder);

            // 파라미터는 어떻게 추가하든 나중에 알아서 정렬된다.
            bool appendSeperator = true;
            // Parameters follow dictionary order here, not sorted order; only the signature sorts
            // them.
            foreach (KeyValuePair<string, object> parameter in Parameters)
            {
                if (!appendSeperator)
                {
                    _string_builder.Append('&');
                }
                else
                {
                    appendSeperator = false;
                }

                _string_builder.Append(parameter.Key);
                _string_builder.Append('=');
                // Only values are escaped here; keys are appended as they are.
                _string_builder.Append(WWW.EscapeURL(parameter.Value.ToString()));
            }

            return _string_builder.ToString();
        }
    }

    /// <summary>
    /// 요청 경로. UTF-8 컨텐츠 인코딩을 사용해야된다.
    /// </summary>
    public string RequestPath
    {
        get
        {
			string_Expension.Reset(_string_builder);

            _string_builder.Append(BaseAddress);
            _string_builder.Append(Path);

            return _string_builder.ToString();
        }
    }

    /// <summary>
    /// 사용자가 요청하고자하는 URI 정보(<code>HTTP/1.1 사양)</code> 
    /// </summary>
    public string RequestUri
    {
        get
        {
            return RequestPath;
        }
    }

    /// <summary>
    /// 요청 파라미터로 순서는 신경쓰지 않는다. 
    /// 왜냐하면 시그니처 생성시에 파라미터를 정렬하기 때문에 그런 처리를하고 있지 않음.
    /// </summary>
    public Dictionary<string, object> Parameters { get; private set; }

    public ErrorProperty Error { get; set; }

    public bool p_hide_indicator
    {
        get { return _hide_indicator; }
        set { _hide_indicator = value; }
    }

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="method"></param>
    /// <param name="baseAddress"></param>
    /// <param name="path"></param>
    protected WebApiPacket(MethodType method, string baseAddress, string path)
    {
        // Requests are unauthenticated unless a subclass sets Authorized.
        Authorized = false;
        Method = method;
        BaseAddress = baseAddress;
        Path = path;

        Parameters = new Dictionary<string, object>();
    }

    /// <summary>
    /// 응답에 대한 콜백
    /// </summary>
    public void OnResponded()
    {
        // With no handler attached, neither the indicator nor any callback is touched.
        if (Responded != null)
        {


            // The indicator is only hidden in these three scenes; elsewhere it stays as it is.
            if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.LoginScene
            || fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.SelectServerScene
            || fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
            {
                if (_hide_indicator)
                {
                    fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false);
                }
            }

            // Success means no error was parsed; an empty response also counts as success.
            Responded(Error == null);
        }
    }

    /// <summary>
    /// 예외에 대한 콜백
    /// </summary>
    public void OnExceptionOccurred(string exception)
    {
        // The indicator is hidden only when there is a handler, then the handler is run.
        if (ExceptionOccurred != null)
        {
            fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false);
            ExceptionOccurred(exception);
        }
    }

    /// <summary>
    /// 원격지 요청 결과에 대한 파서를 구현
    /// </summary>
    /// <param name="data"></param>
    public virtual void Deserialize(Dictionary<string, object> data)
    {
    }

    /// <summary>
    /// 인증 HTTP 헤더 컨텐츠를 생성(<code>Authorization: [Value]</code>)
    /// </summary>
    /// <returns></returns>
    public virtual string CreateAuthorizeParameter()
    {
        // Any subclass that sets Authorized must override this, or the request throws while
        // headers are being built.
        throw new NotSupportedException("CreateAuthorizeParameter");
    }

    /// <summary>
    /// 문자열을 Base64 인코딩한다.
    /// </summary>
    /// <param name="rawString"></param>
    /// <returns></returns>
    protected static string EncodeString(string rawString)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(rawString));
    }

    /// <summary>
    /// 문자열을 Base64 디코딩한다.
    /// </summary>
    /// <param name="encodedString"></param>
    /// <returns></returns>
    protected static string DecodeString(string encodedString)
    {
        return new string(Encoding.UTF8.GetChars(Convert.FromBase64String(encodedString)));
    }

    /// <summary>
    /// 바이트 배열을 Base64 인코딩한다.
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string Base64UrlEncode(byte[] bytes)
    {
        string base64 = Convert.ToBase64String(bytes);
        // Drops padding, e.g. "QQ==" becomes "QQ".
        base64 = base64.Split('=')[0]; // Remove any trailing '='s
        base64 = base64.Replace('+', '-'); // 62nd char of encoding
        base64 = base64.Replace('/', '_'); // 63rd char of encoding
        return base64;
    }

    /// <summary>
    /// 문자열을 Base64 디코딩한다.
    /// </summary>
    /// <param name="encoded"></param>
    /// <returns></returns>
    public static byte[] Base64UrlDecode(string encoded)
    {
        string incoming = encoded;
        incoming = incoming.Replace('-', '+'); // 62nd char of encoding
        incoming = incoming.Replace('_', '/'); // 63rd char of encoding
        // A length of 1 modulo 4 cannot come from valid Base64, so it is rejected; 2 or 3 gets its
        // padding back.
        switch (incoming.Length % 4) // 인코딩 사양에 위배되는 포맷은 예외 발생됨
        {
            case 0: break; // 정상
            case 2: incoming += "=="; break; // 정상
            case 3: incoming += "="; break; // 정상
            default: throw new Exception("Illegal base64url string!");
        }
        return Convert.FromBase64String(incoming);
    }
}
