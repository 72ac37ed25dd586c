using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// TripleDES in ECB mode with PKCS7 padding. Decrypt only round-trips text made by Encrypt with the
/// same key and useHashing value.
/// </summary>
public class Hashing
{
    public static string Decrypt(string cipherString, bool useHashing)
    {
        byte[] keyArray;
        // Throws FormatException on non-Base64 input and ArgumentNullException on null.
        byte[] toEncryptArray = Convert.FromBase64String(cipherString);

        string key = "YOUR_ENCRYPTION_KEY";

        //If hashing use get hashcode regards to your key
        if (useHashing)
        {
            // MD5 yields 16 bytes, a length TripleDES accepts as a two-part key.
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
            //Always release the resources and flush data
            // of the Cryptographic service provide. Best Practice

            hashmd5.Clear();
        }
        else
            keyArray = UTF8Encoding.UTF8.GetBytes(key);

        // Without hashing, the key's UTF-8 bytes must be 16 or 24 long, or setting Key throws.
        TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
        //set the secret key for the tripleDES algorithm
        tdes.Key = keyArray;
        //mode of operation. there are other 4 modes.
        //We choose ECB(Electronic code Book)

        tdes.Mode = CipherMode.ECB;
        //padding mode(if any extra byte added)
        tdes.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = tdes.CreateDecryptor();
        // A wrong key or damaged input usually fails the padding check and throws
        // CryptographicException.
        byte[] resultArray = cTransform.TransformFinalBlock(
                             toEncryptArray, 0, toEncryptArray.Length);
        //Release resources held by TripleDes Encryptor                
        tdes.Clear();
        //return the Clear decrypted TEXT
        return UTF8Encoding.UTF8.GetString(resultArray);
    }


    /// <summary>
    /// Returns Base64 so the ciphertext can be stored as text. Output length is always a multiple
    /// of 8 bytes before encoding.
    /// </summary>
    public static string Encrypt(string toEncrypt, bool useHashing)
    {
        byte[] keyArray;
        // Null input makes GetBytes throw ArgumentNullException.
        byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
        string key = "YOUR_ENCRYPTION_KEY";
        //If hashing use get hashcode regards to your key
        if (useHashing)
        {
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
            //Always release the resources and flush data
            // of the Cryptographic service provide. Best Practice

            hashmd5.Clear();
        }
        else
            keyArray = UTF8Encoding.UTF8.GetBytes(key);


        TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
        //set the secret key for the tripleDES algorithm
        tdes.Key = keyArray;
        //mode of operation. there are other 4 modes.
        //We choose ECB(Electronic code Book)

        tdes.Mode = CipherMode.ECB;
        //padding mode(if any extra byte added)
        tdes.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = tdes.CreateEncryptor();
        byte[] resultArray =
          cTransform.TransformFinalBlock(toEncryptArray, 0,
          toEncryptArray.Length);
        //Release resources held by TripleDes Encryptor
        tdes.Clear();
        //Return the encrypted data into unreadable string format
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

}
