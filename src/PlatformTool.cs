/*
 * Supplies fixed platform strings and builds the login query string. GetDeviceInfo prefers a
 * stored, URL-unescaped value and otherwise falls back to the device's unique identifier.
 * GetLoginParam fills the shared six-entry key from the last digits of the millisecond timestamp.
 * It then shifts every device-info byte by a key digit through Encode and Base64-encodes the
 * result.
 */
using System;
using System.Text;
using UnityEngine;


public class PlatformTool
{

    public const string DeviceInfoKey = "GetDeviceInfo";
	public static string PlatformString
	{
		get 
		{
           return "android";
        }
	}

	public static string PlatformStringInEditor
	{
		get 
		{
			return "win";
		}
	}

    static short[] crytoKey = { 0, 0, 0, 0, 0, 0 };

    public static string GetDeviceInfo()
    {
        var result = System.Uri.UnescapeDataString(Singleton<LocalDataManager>.Instance.GetString(DeviceInfoKey, string.Empty, false));
        if(string.IsNullOrEmpty(result))
        {
            result = getDeviceInfo();
        }
        return result;
    }

    static string getDeviceInfo()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string GetLoginParam()
    {
        //传输时间戳 t，d=base64(编码后的设备信息)
        string curTime = Math.Floor(DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds).ToString();
        for(int i = 0; i < crytoKey.Length; i++)
        {
            // Entry i takes the digit i places from the end, so a timestamp ending in 123456
            // yields keys 6, 5, 4, 3, 2, 1.
            crytoKey[i] = short.Parse(curTime.Substring(curTime.Length - (i + 1), 1));
        }
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(GetDeviceInfo());
        int len = bytes.Length;
        for(int i = 0; i < len; i++)
        {
            bytes[i] = Encode(bytes[i]);
        }
        return "t=" + curTime + "&d=" + Convert.ToBase64String(bytes);
    }
    /// <summary>
    /// The key position is static and only wraps at the key length. A later call therefore
    /// continues from where the previous call's bytes stopped.
    /// </summary>
    static int offsetOfKey = 0;
    static byte Encode(byte inputByte)
    {
        if(offsetOfKey >= crytoKey.Length)
            offsetOfKey = 0;
        ushort key = (ushort)crytoKey[offsetOfKey];
        offsetOfKey++;
        // Adds modulo 256: key 7 with byte 250 gives 257 & 255 = 1.
        return (byte)((key + inputByte) & 255);
    }
}
