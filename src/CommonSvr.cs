/*
 * Decrypts Base64 TripleDES text with a key used either as given or reduced to its MD5 hash. It
 * also writes exception and operation log rows through a MyDBOper.instance. Both log writers share
 * one builder that turns each "@name" key of the collection into a column and a bound parameter,
 * so callers choose the columns by the keys they pass.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonSvr
{
    /// <summary>
    /// Shared services of PersonSvr: the password cipher of config.xml and the two logs.
    /// </summary>
    public class Common
    {
        public static string decrypt(string toDecrypt, string key, bool useHashing)    //解密Base64的TripleDES(ECB,PKCS7)密文
        {
            // With hashing, the 16-byte MD5 digest is the key. Without it, the UTF-8 bytes of key
            // are used directly, so they must already have a valid TripleDES key length or the Key
            // setter throws.
            byte[] keyArray = useHashing ? MD5.HashData(Encoding.UTF8.GetBytes(key)) : Encoding.UTF8.GetBytes(key);
            using (TripleDES tdes = TripleDES.Create())
            {
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                byte[] data = Convert.FromBase64String(toDecrypt);
                return Encoding.UTF8.GetString(tdes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
        public static void writeExceptionLog(MyDBOper.instance db, NameValueCollection param)     //写异常日志
        {
            writeLog(db, "SysExceptionLog", param);
        }
        public static void writeOperationLog(MyDBOper.instance db, NameValueCollection param)     //写操作日志
        {
            writeLog(db, "SysOperationLog", param);
        }
        private static void writeLog(MyDBOper.instance db, string table, NameValueCollection param)   //每个"@键"一列,值作参数
        {
            string columns = "", values = "";
            foreach (string key in param.AllKeys)
            {
                // Each key must be "@" followed by word characters only, so a key carrying
                // anything else stops here before any SQL text is built. Null is tested first
                // because Regex.IsMatch would throw on it.
                if (key == null || !Regex.IsMatch(key, @"^@\w+$"))
                {
                    throw new ApplicationException("日志字段'" + key + "'不合法");
                }
                // Example: keys "@source" and "@message" give columns "source,message" and values
                // "@source,@message". PostgreSQL folds these unquoted names to lower case, so
                // "@targetSite" fills column targetsite.
                columns += (columns == "" ? "" : ",") + key.Substring(1);
                values += (values == "" ? "" : ",") + key;
            }
            // A failed insert reaches the caller as an ApplicationException carrying the
            // database's message.
            if (!db.ExcuteSql("insert into " + table + " (" + columns + ") values (" + values + ")", param))
            {
                throw new ApplicationException(db.Errmsg);
            }
        }
    }
}
