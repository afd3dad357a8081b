using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Criptografia
{
    /// <summary>
    /// Conversão de textos em bytes (UTF-8), compactação GZip e descriptografia AES de textos em Base64.
    /// </summary>
    public static class CriptografiaAES
    {
        #region Métodos

        /// <summary>
        /// Converte o texto em bytes UTF-8.
        /// </summary>
        public static byte[] stringToBytes(string asTexto)
        {
            return Encoding.UTF8.GetBytes(asTexto);
        }

        /// <summary>
        /// Converte bytes UTF-8 em texto.
        /// </summary>
        public static string bytesToString(byte[] aBytes)
        {
            return Encoding.UTF8.GetString(aBytes);
        }

        /// <summary>
        /// Compacta os bytes no formato GZip.
        /// </summary>
        public static byte[] compactarBytes(byte[] aBytes)
        {
            using (MemoryStream loDestino = new MemoryStream())
            {
                using (GZipStream loGZip = new GZipStream(loDestino, CompressionMode.Compress))
                {
                    loGZip.Write(aBytes, 0, aBytes.Length);
                }

                return loDestino.ToArray();
            }
        }

        /// <summary>
        /// Descompacta bytes no formato GZip.
        /// </summary>
        public static byte[] descompactarBytes(byte[] aBytes)
        {
            using (MemoryStream loOrigem = new MemoryStream(aBytes))
            using (GZipStream loGZip = new GZipStream(loOrigem, CompressionMode.Decompress))
            using (MemoryStream loDestino = new MemoryStream())
            {
                loGZip.CopyTo(loDestino);
                return loDestino.ToArray();
            }
        }

        /// <summary>
        /// Descriptografa um texto em Base64 cifrado com AES-256 (CBC, PKCS7).
        /// A chave AES é o SHA-256 dos bytes UTF-8 de asChave; os 16 primeiros bytes do Base64
        /// decodificado são o vetor de inicialização (IV) e o restante é o texto cifrado.
        /// Com abDescompactar, o resultado da descriptografia é descompactado (GZip) antes de virar texto.
        /// </summary>
        public static string descriptografarAESBase64(string asTextoBase64, string asChave, bool abDescompactar)
        {
            byte[] laDados = Convert.FromBase64String(asTextoBase64);
            byte[] laIV = new byte[16];
            byte[] laResultado;

            Array.Copy(laDados, 0, laIV, 0, laIV.Length);

            using (SHA256 loSHA256 = SHA256.Create())
            using (Aes loAes = Aes.Create())
            {
                loAes.KeySize = 256;
                loAes.BlockSize = 128;
                loAes.Mode = CipherMode.CBC;
                loAes.Padding = PaddingMode.PKCS7;
                loAes.Key = loSHA256.ComputeHash(Encoding.UTF8.GetBytes(asChave));
                loAes.IV = laIV;

                using (ICryptoTransform loTransformacao = loAes.CreateDecryptor())
                {
                    laResultado = loTransformacao.TransformFinalBlock(laDados, laIV.Length, laDados.Length - laIV.Length);
                }
            }

            if (abDescompactar)
                laResultado = descompactarBytes(laResultado);

            return bytesToString(laResultado);
        }

        #endregion
    }
}
