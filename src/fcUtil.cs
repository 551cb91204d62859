/*
 * Helpers that let the screen auto-rotate between the two landscape orientations only, and that
 * read a length-prefixed string from a binary stream.
 */
using System.IO;

using UnityEngine;

public static class fcUtil
{
  	static public void ScreenRotation()
  	{
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}

	// 문자열을 읽음
	public static string ReadString(BinaryReader binaryReader, bool bUnicode = true) {
		int def_param = 2;
		if(bUnicode == false) {
			def_param = 1;
		}
		
		// The prefix counts characters, so it is doubled for UTF-16: a prefix of 5 reads 10 bytes
		// in Unicode mode and 5 bytes in ASCII mode.
		int nStrLen = binaryReader.ReadInt32() * def_param;
		byte[] bytes = binaryReader.ReadBytes(nStrLen);
		
		string strValue;
		if (bUnicode == true) {
			System.Text.UnicodeEncoding decoding = new System.Text.UnicodeEncoding();
			strValue = decoding.GetString(bytes);
		} else {
			System.Text.ASCIIEncoding decoding = new System.Text.ASCIIEncoding();
			strValue = decoding.GetString(bytes);
		}
		
		return strValue;
	}
}
