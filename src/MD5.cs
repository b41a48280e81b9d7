/*
 * Returns the MD5 hash of a string's UTF-8 bytes as lowercase hexadecimal. Each byte is padded to
 * two digits, so 0x0A becomes "0a", and the 16 hash bytes give 32 characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class MD5
{
    public static string Md5Sum(string strToEncrypt)
    {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        StringBuilder sb = new StringBuilder();

        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] hashBytes = md5.ComputeHash(bytes);
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(Convert.ToString(hashBytes[i], 16).PadLeft(2, '0'));
            }
        }

        return sb.ToString().PadLeft(32, '0');
    }
}
