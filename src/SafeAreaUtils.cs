using UnityEngine;

/// <summary>
/// SafeArea를 계산해주는 헬퍼 클래스
/// 현재는 항상 Rect(0, 0, Screen.width, Screen.height) 반환.
/// </summary>
public class SafeAreaUtils
{
	/// <summary>
	/// Rect takes a width and a height, so endX and endY are sizes from origin 0.
	/// </summary>
	public static Rect Get()
	{
		float startX = 0;
		float startY = 0;
		float endX = Screen.width;
		float endY = Screen.height;

		return new Rect(startX, startY, endX, endY);
	}
}
