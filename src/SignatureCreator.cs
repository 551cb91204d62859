using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 시그니처를 생산하기 위한 유틸 클래스
/// </summary>
public class SignatureCreator
{
    /// <summary>
    /// Signs a request by hashing method, path and sorted parameters with HMAC-SHA512 under the
    /// given key.
    /// </summary>
    private readonly string _method;
    private readonly string _requestPath;
    private readonly string _key;

    /// <summary>
    /// SortedDictionary keeps keys in ordinal order, so the signed query does not depend on the
    /// order parameters were added.
    /// </summary>
    private readonly SortedDictionary<string, object> _arrangedParameters = new SortedDictionary<string, object>();

    public SignatureCreator(string method, string requestPath, string key)
    {
        _method = method;
        _requestPath = requestPath;
        _key = key;
    }

    /// <summary>
    /// 파라미터의 갯수를 반환한다.
    /// </summary>
    public int ParamterCount
    { 
        get { return _arrangedParameters.Count; } 
    }

    /// <summary>
    /// 파라미터를 반환한다.
    /// </summary>
    /// <param name="name">파라미터 명</param>
    /// <returns></returns>
    public object GetParameter(string name)
    {
        object target = null;
        // Returns null for a missing name instead of throwing.
        _arrangedParameters.TryGetValue(name, out target); // 지금은 없어도 일단 넘긴다.
        return target;
    }

    /// <summary>
    /// 파라미터를 추가한다.
    /// </summary>
    /// <param name="name">파라미터 이름</param>
    /// <param name="parameter">파라미터 값</param>
    /// <returns>추가하고자 하는 파라미터의 이름이 존재하는 경우 <code>false</code>가 반환된다.</returns>
    public bool AddParameter(string name, object parameter)
    {
        // 파라미터의 이름이 이미 존재할때는 추가하지 않음.
        if (_arrangedParameters.ContainsKey(name))
        {
            // A duplicate name is refused, so the first value always stays.
            return false;
        }

        _arrangedParameters.Add(name, parameter);
        return true;
    }

    /// <summary>
    /// 파라미터를 제거한다.
    /// </summary>
    /// <param name="name">파라미터 명</param>
    /// <returns></returns>
    public bool RemoveParameter(string name)
    {
        return _arrangedParameters.Remove(name);
    }

    /// <summary>
    /// 시그니처를 생성한다.
    /// </summary>
    /// <returns></returns>
    public string Create()
    {
        // 쿼리스트링을 생성한다.
        var queryStringBuilder = new StringBuilder();
        bool appendSeperator = true;

        foreach (var parameter in _arrangedParameters)
        {
            var name = WWW.EscapeURL(parameter.Key);
            // A null parameter value throws here, through ToString.
            var value = WWW.EscapeURL(parameter.Value.ToString());
            if (!appendSeperator)
            {
                queryStringBuilder.Append('&');
            }
            else
            {
                appendSeperator = false;
            }

            queryStringBuilder.Append(name);
            queryStringBuilder.Append('=');
            queryStringBuilder.Append(value);
        }
        // The whole query string is escaped a second time, so '&' and '=' also become
        // percent-encoded inside the base string.
        string queryString = WWW.EscapeURL(queryStringBuilder.ToString());

        // Base string format is METHOD&escaped path&escaped query; the server must build exactly
        // the same string for the hash to match.
        var signatureBaseStringBuilder = new StringBuilder();
        signatureBaseStringBuilder.Append(_method);
        signatureBaseStringBuilder.Append('&');
        var requestPath = WWW.EscapeURL(_requestPath);
        signatureBaseStringBuilder.Append(requestPath);
        signatureBaseStringBuilder.Append('&');
        signatureBaseStringBuilder.Append(queryString);
        var signatureBaseString = signatureBaseStringBuilder.ToString();

        var secretKey = Encoding.UTF8.GetBytes(_key);

        using (var hmacsha512 = new HMACSHA512(secretKey))
        {
            var signatureBase = Encoding.UTF8.GetBytes(signatureBaseString);
            var result = hmacsha512.ComputeHash(signatureBase);
            // The 64-byte hash is returned as standard Base64, 88 characters with padding.
            return Convert.ToBase64String(result);
        }
    }
}
