/*
 * Draws a scrolling textured line from _start to _end on every frame. It places the object at
 * _start, points its right axis toward _end, sets the texture width to the distance between them
 * and moves the UV rect by _texture_scroll per second. The texture stays hidden until the first
 * Update has laid it out.
 */
using UnityEngine;

public class fcUIM_Stage_Sector_Line : MonoBehaviour
{
    //=========인스펙터에서 Setting한다=============
    public Vector3 _start;
    public Vector3 _end;
    public Vector2 _texture_scroll;
    private Vector2 _texture_offset;
    private UITexture _line;

    void Awake()
    {
        _line = gameObject.GetComponent<UITexture>();
        _line.enabled = false;
    }

    void Update()
    {
        if (_line == null)
            return;

        gameObject.transform.localPosition = _start;

        // dir runs from _end to _start, so its negative points from start to end. With start (0,0)
        // and end (100,0), right becomes (1,0) and the width becomes 100.
        Vector3 dir = _start - _end;
        gameObject.transform.right = -dir.normalized;       
        _line.width = (int)dir.magnitude;

        _texture_offset += _texture_scroll * Time.deltaTime;

        // Keeps each offset component within about -1 to 1 by wrapping it a whole texture repeat,
        // which looks the same for a repeating texture.
        if (_texture_offset.x > 1) _texture_offset.x -= 1;
        else if (_texture_offset.x < -1) _texture_offset.x += 1;
        if (_texture_offset.y > 1) _texture_offset.y -= 1;
        else if (_texture_offset.y < -1) _texture_offset.y += 1;

        _line.uvRect = new Rect(_texture_offset.x, _texture_offset.y, 1, 1);

        if (_line.enabled == false)
            _line.enabled = true;
    }
}
