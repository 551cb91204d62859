using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

using Facebook.MiniJSON;

/// <summary>
/// 시그니처 프로토콜을 사용하는 조직체 API 구현을 위해서 기본 시그니처를 생성하기 위한 유틸 클래스
/// </summary>
public abstract class WebApiSignaturedPacket : WebApiPacket
{
    /// <summary>
    /// 파트너 API KEY
    /// </summary>
    private const string _secretKey = "YOUR_PARTNER_API_KEY";

    /// <summary>
    /// Adds HMAC-SHA512 signing over the sorted Parameters to the base packet.
    /// </summary>
    protected WebApiSignaturedPacket(MethodType method, string baseAddress, string path)
        : base(method, baseAddress, path)
    {
    }

    /// <summary>
    /// 시그니처를 생성한다. 기존 <code>Parameters</code> 필드의 사본을 만든뒤 사본에서 생성한다.
    /// </summary>
    public void Sign()
    {
        // 오름차순 정렬 유지를 위해서 사본을 만든다.
        var arrangedParameters = new SortedDictionary<string, object>(Parameters);

        // 쿼리스트링을 생성한다.
		string_Expension.Reset(_string_builder);

        bool appendSeperator = true;
        foreach (var parameter in arrangedParameters)
        {
            var name = WWW.EscapeURL(parameter.Key);
            var value = WWW.EscapeURL(parameter.Value.ToString());
            if (!appendSeperator)
            {
                _string_builder.Append('&');
            }
            else
            {
                appendSeperator = false;
            }

            _string_builder.Append(name);
            _string_builder.Append('=');
            _string_builder.Append(value);
        }
        // Escaped a second time, the same as in SignatureCreator, so the server's base string must
        // match this form.
        string queryString = WWW.EscapeURL(_string_builder.ToString());

        // 시그니처 베이스 스트링을 생성한다.
		string_Expension.Reset(_string_builder);

        _string_builder.Append(Method.ToString());
        _string_builder.Append('&');
        // The full base address plus path is signed, not the path alone.
        var requestPath = WWW.EscapeURL(RequestPath);
        _string_builder.Append(requestPath);
        _string_builder.Append('&');
        _string_builder.Append(queryString);
        var signatureBaseString = _string_builder.ToString();

        var secretKey = Encoding.UTF8.GetBytes(_secretKey);

        using (var hmacsha512 = new HMACSHA512(secretKey))
        {
            var signatureBase = Encoding.UTF8.GetBytes(signatureBaseString);
            var result = hmacsha512.ComputeHash(signatureBase);

            // The signature goes into Parameters itself, so it is sent along as an ordinary
            // parameter.
            Parameters.Add("signature", Convert.ToBase64String(result));
        }
    }
}
