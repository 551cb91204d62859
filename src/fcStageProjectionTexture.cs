using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스테이지에 프로젝션 텍스쳐 처리
/// </summary>
public class fcStageProjectionTexture
{
    /// <summary>
    /// Index of the texture that the next change will push to the shader; Update wraps it back to 0
    /// after the last loaded texture.
    /// </summary>
    int _iCurrentProjectionTex = 0;
    /// <summary>
    /// Time.time of the last texture change; starting at 0 means the first Update after loading
    /// changes the texture at once.
    /// </summary>
    float _fTime = 0;
    List<string> _listProjectionTextureName = new List<string>();   // 프로젝션 텍스쳐 이름 리스트
    List<Texture2D> _listProjectionTexture = new List<Texture2D>(); // 프로젝션 텍스쳐 리스트
    float _fProjectionChangeTime = 0.1f;                            // 프로젝션 텍스쳐 변경 타임
    Vector4 _vProjectionPos = Vector4.zero;                         // 프로젝션 위치
    
    /// <summary>
    /// 리셋
    /// </summary>
    public void Reset()
    {
        // 적용중인 프로젝션 텍스쳐 제거
        _listProjectionTextureName.Clear();
        _listProjectionTexture.Clear();

        _iCurrentProjectionTex = 0;
        _fProjectionChangeTime = 0.1f;
        _vProjectionPos = Vector3.zero;
    }

    /// <summary>
    /// [프로젝션 정보 SET] 프로젝션 정보를 Set해준다.
    /// </summary>
    public void SetProjectionTextureInfo(List<string> listTextureNames, float fChangeTime, float fScale, float fAlpha)
    {
        // Reset empties both lists, so textures from the previous set stay out of the cycle until
        // LoadTexture runs again.
        Reset();

        // Only the names are stored here; nothing is cycled until LoadTexture fills the texture
        // list.
        _listProjectionTextureName.AddRange(listTextureNames);
        _fProjectionChangeTime = fChangeTime;

        // 쉐이더에 영향을 미치는 값 설정
        Shader.SetGlobalVector("_Info", new Vector4(fScale, fAlpha, 0, 0));
    }

    /// <summary>
    /// [프로젝션 텍스쳐 로드] 프로젝션 텍스쳐를 로드한다.
    /// </summary>
    public void LoadTexture()
    {
        for (int i = 0; i < _listProjectionTextureName.Count; i++)
        {
            // Names that fail to load or are not textures are skipped, so the texture list can be
            // shorter than the name list and its indices need not match.
            Texture2D texTemp = fcSingleton<fcResourceManager>.Instance.Load(_listProjectionTextureName[i]) as Texture2D;
            if (texTemp != null)
            {
                _listProjectionTexture.Add(texTemp);
            }
        }
    }

    /// <summary>
    /// [프로젝션 메트릭스 업데이트] 캠이동에 따라 메트릭스 값을 갱신해준다. - 메인 카메라 바라보는 방향쪽으로 이동시킨다.
    /// </summary>
    /// <param name="fMoveDistance"></param>
    public void UpdateMove(float fMoveDistance)
    {
        // Each call moves the projection origin further along -z, so fMoveDistance adds up over
        // calls until Reset sets it back to zero.
        _vProjectionPos.z -= fMoveDistance;

        Shader.SetGlobalVector("_OriginPos", _vProjectionPos);
    }

    /// <summary>
    /// [프로젝션 텍스쳐 갱신] 프로젝션 텍스쳐를 갱신한다.
    /// </summary>
    public void Update()
    {
        // 프로젝션 텍스쳐가 존재하지 않을 경우 return
        if (_listProjectionTexture.Count == 0)
        {
            return;
        }

        float CurTime = Time.time;
        float deltaTime = CurTime - _fTime;

        // 프로젝션 텍스쳐 변경 타임을 체크하여 프로젝션 텍스쳐를 변경한다.
        if (deltaTime >= _fProjectionChangeTime)
        {
            _fTime = Time.time;

            // The texture is pushed before the index advances, so with three textures the order is
            // 0, 1, 2, 0, 1, 2.
            Shader.SetGlobalTexture("_AnimTexture", _listProjectionTexture[_iCurrentProjectionTex]);
            _iCurrentProjectionTex++;

            if (_iCurrentProjectionTex >= _listProjectionTexture.Count)
            {
                _iCurrentProjectionTex = 0;
            }
        }
    }
}
