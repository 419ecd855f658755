using System;
using System.Security.Cryptography;
using System.Text;

namespace OpenSSL
{
    // Opens the token of a deep link: OpenSSL's salted format ("Salted__", 8 bytes of salt, then the
    // AES-256-CBC ciphertext, in base64), key and IV made from the passphrase as OpenSSL's EVP_BytesToKey
    // makes them with MD5.
    public static class Aes256CbcEncrypter
    {
        private const string SaltedMagic = "Salted__";

        // The passphrase the links are made with. The product's own is not in the project, so no link
        // made with it opens here.
        private static readonly string passphrase = string.Empty;

        public static string Decrypt(string encrypted)
        {
            byte[] data = Convert.FromBase64String(Uri.UnescapeDataString(encrypted));
            if (data.Length < 16 || Encoding.ASCII.GetString(data, 0, 8) != SaltedMagic)
                throw new CryptographicException("The token is not in OpenSSL's salted format.");

            byte[] salt = new byte[8];
            Buffer.BlockCopy(data, 8, salt, 0, 8);

            byte[] key, iv;
            BytesToKey(Encoding.UTF8.GetBytes(passphrase), salt, out key, out iv);

            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, 16, data.Length - 16), iv, PaddingMode.PKCS7);
                return Encoding.UTF8.GetString(plain);
            }
        }

        // EVP_BytesToKey with MD5 and one round: D1 = MD5(pass + salt), Di = MD5(Di-1 + pass + salt),
        // until there are 32 bytes of key and 16 of IV.
        private static void BytesToKey(byte[] pass, byte[] salt, out byte[] key, out byte[] iv)
        {
            byte[] derived = new byte[48];
            byte[] block = new byte[0];
            int filled = 0;
            using (MD5 md5 = MD5.Create())
            {
                while (filled < derived.Length)
                {
                    byte[] input = new byte[block.Length + pass.Length + salt.Length];
                    Buffer.BlockCopy(block, 0, input, 0, block.Length);
                    Buffer.BlockCopy(pass, 0, input, block.Length, pass.Length);
                    Buffer.BlockCopy(salt, 0, input, block.Length + pass.Length, salt.Length);
                    block = md5.ComputeHash(input);
                    int take = Math.Min(block.Length, derived.Length - filled);
                    Buffer.BlockCopy(block, 0, derived, filled, take);
                    filled += take;
                }
            }
            key = new byte[32];
            iv = new byte[16];
            Buffer.BlockCopy(derived, 0, key, 0, 32);
            Buffer.BlockCopy(derived, 32, iv, 0, 16);
        }
    }
}
