/*
 * Returns the MD5 hash of a string's UTF-8 bytes as 32 lowercase hexadecimal characters.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
 
 
[NotConverted]
[NotRenamed]
public static class MD5Wrapper
{
 
    [NotRenamed]
    public static string Md5Sum(string strToEncrypt)
    {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);
        // hash bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);
        // Convert the hash bytes to a string (base 16)
        string hashString = "";
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Padding keeps every byte at two digits, so 0x0A becomes "0a" instead of "a" and the
            // bytes do not run together.
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }
        return hashString.PadLeft(32, '0');
    }
}
