using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using UnityEngine;

public class fcResourceUtil
{
    static List<KeyValuePair<string, fcE_LANGUAGE_TYPE>> s_listLanguage = new List<KeyValuePair<string, fcE_LANGUAGE_TYPE>>();


    public static fcE_LANGUAGE_TYPE GetLanguageType(string strFileName)
    {

        // The name table is built lazily on first call, and the index is cast to the enum, so the
        // enum values must run 0..N-1 in declaration order.
        if (s_listLanguage.Count == 0)
        {
            string[] eNames = Enum.GetNames(typeof(fcE_LANGUAGE_TYPE));
            for (int i = 0; i < eNames.Length; i++)
            {
                s_listLanguage.Add(new KeyValuePair<string, fcE_LANGUAGE_TYPE>(eNames[i], (fcE_LANGUAGE_TYPE)i));
            }
        }

        fcE_LANGUAGE_TYPE eLanguageType = fcE_LANGUAGE_TYPE.NONE;

        string strFileNameFull = Path.GetFileName(strFileName);
        int nPos = strFileNameFull.LastIndexOf("_");
        int nPos2 = strFileNameFull.LastIndexOf(".");

        int nCharLen = (nPos2 - nPos) - 1;

        // Only a three-letter code between the last "_" and the last "." counts, e.g.
        // "title_kor.txt" yields "kor"; anything else, or an unknown code, is language-neutral (NONE).
        if (nPos != -1 && nPos2 != -1 && nCharLen == 3)
        {
            string strLanguageType = strFileNameFull.Substring(nPos + 1, 3);

            var listLanguageType = s_listLanguage.Where(
                    dataInfo => string.Compare(dataInfo.Key, strLanguageType, StringComparison.CurrentCultureIgnoreCase) == 0
                );

            if (listLanguageType.Count() > 0)
            {
                eLanguageType = listLanguageType.ElementAt(0).Value;
            }
        }

        return eLanguageType;
    }

    /// <summary>
    /// Reads btData[0..2] directly, so a non-UTF-8 buffer shorter than three bytes throws
    /// IndexOutOfRange. An all-ASCII buffer passes the UTF-8 check and is reported as UTF8.
    /// </summary>
    public static Encoding GetEncodingType(byte[] btData)
    {
        Encoding encoding = Encoding.Default;

        if (_IsUTF8Bytes(btData) || (btData[0] == 0xEF && btData[1] == 0xBB && btData[2] == 0xBF))
        {
            encoding = Encoding.UTF8;
        }
        else if (btData[0] == 0xFE && btData[1] == 0xFF && btData[2] == 0x00)
        {
            encoding = Encoding.BigEndianUnicode;
        }
        else if (btData[0] == 0xFF && btData[1] == 0xFE)
        {
            encoding = Encoding.Unicode;
        }

        return encoding;
    }


    // Check if a stream is utf-8, based on http://www.w3.org/International/questions/qa-forms-utf-8.html
    private static bool _IsUTF8Bytes(byte[] data)
    {
        int charByteCounter = 1;  //count of bytes of the current char in sequence
        byte curByte; //current byte
        for (int i = 0; i < data.Length; i++)
        {

            curByte = data[i];
            if (charByteCounter == 1)
            {
                if (curByte < 0x80)
                {
                    continue;
                }

                //calculate how many bytes should follow
                while (((curByte <<= 1) & 0x80) != 0)   //curByte = curByte << 1
                {
                    charByteCounter++;
                }

                // A lone 10xxxxxx lead byte gives a count of 1, and more than 6 cannot be a lead
                // byte.
                if (charByteCounter == 1 || charByteCounter > 6)
                {
                    return false;
                }
            }
            else
            {
                //10xxxxxx
                if ((curByte & 0xC0) != 0x80)
                {
                    return false;
                }
                charByteCounter--;
            }

        }
        // A sequence cut off at the end of the buffer is not valid UTF-8.
        if (charByteCounter > 1)
        {
            return false;
        }

        return true;
    }
}
