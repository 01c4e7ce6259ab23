// Stand-in for the host's plug-in interface: what the host hands to a binder while it loads and
// saves a step, with the encryption of its secret values. The host program itself is not rebuilt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AutoMate.Plugins
{
    public interface IContext
    {
        StepInfo Info { get; }
        bool IsEncrypted(String text);
        String Encrypt(String text);
        String Decrypt(String text);
    }

    public class StepInfo
    {
        public StepInfo(ActionInfo action)
        {
            Action = action;
        }

        public ActionInfo Action { get; private set; }
    }

    /// <summary>
    /// Encrypts with AES under a key drawn from the action's CryptPassphrase; the stored text is
    /// the marker followed by the IV and the cipher text in Base64.
    /// </summary>
    public class Context : IContext
    {
        private const String Marker = "ENC:";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("AutoMate.Plugins.Context");

        public Context(ActionInfo action)
        {
            Info = new StepInfo(action);
        }

        public StepInfo Info { get; private set; }

        public bool IsEncrypted(String text)
        {
            return text != null && text.StartsWith(Marker, StringComparison.Ordinal);
        }

        public String Encrypt(String text)
        {
            using (Aes aes = CreateAes())
            using (var stream = new MemoryStream())
            {
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Marker + Convert.ToBase64String(stream.ToArray());
            }
        }

        public String Decrypt(String text)
        {
            byte[] data = Convert.FromBase64String(text.Substring(Marker.Length));
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(Info.Action.CryptPassphrase, Salt, 10000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
