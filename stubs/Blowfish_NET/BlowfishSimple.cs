// Stand-in for the Blowfish_NET cipher library (not served by any registry): the simple string
// interface the registration file uses. The cipher itself is BouncyCastle's Blowfish engine (CBC,
// PKCS7 padding, a random IV); the text is Base64, so it is plain ASCII, and a SHA-1 of the
// plain text travels inside it so Decrypt throws on text it did not make.
using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Blowfish_NET
{
	public class BlowfishSimple
	{
		private const int BLOCK_SIZE = 8;
		private const int HASH_SIZE = 20;
		private byte[] m_Key;

		public BlowfishSimple(string strKey)
		{
			m_Key = Encoding.UTF8.GetBytes(strKey);
		}

		public string Encrypt(string strPlain)
		{
			byte[] Plain = Encoding.UTF8.GetBytes(strPlain);
			byte[] Hash = SHA1.Create().ComputeHash(Plain);
			byte[] IV = new byte[BLOCK_SIZE];
			RandomNumberGenerator.Create().GetBytes(IV);

			byte[] Input = new byte[HASH_SIZE + Plain.Length];
			Buffer.BlockCopy(Hash, 0, Input, 0, HASH_SIZE);
			Buffer.BlockCopy(Plain, 0, Input, HASH_SIZE, Plain.Length);

			byte[] Cipher = Run(true, IV, Input);
			byte[] Output = new byte[BLOCK_SIZE + Cipher.Length];
			Buffer.BlockCopy(IV, 0, Output, 0, BLOCK_SIZE);
			Buffer.BlockCopy(Cipher, 0, Output, BLOCK_SIZE, Cipher.Length);
			return Convert.ToBase64String(Output);
		}

		public string Decrypt(string strCipher)
		{
			byte[] Input = Convert.FromBase64String(strCipher.Trim());
			byte[] IV = new byte[BLOCK_SIZE];
			Buffer.BlockCopy(Input, 0, IV, 0, BLOCK_SIZE);
			byte[] Cipher = new byte[Input.Length - BLOCK_SIZE];
			Buffer.BlockCopy(Input, BLOCK_SIZE, Cipher, 0, Cipher.Length);

			byte[] Output = Run(false, IV, Cipher);
			byte[] Plain = new byte[Output.Length - HASH_SIZE];
			Buffer.BlockCopy(Output, HASH_SIZE, Plain, 0, Plain.Length);
			byte[] Hash = SHA1.Create().ComputeHash(Plain);
			for (int i = 0; i < HASH_SIZE; i++)
			{
				if (Hash[i] != Output[i])
				{
					throw new CryptographicException("The text was not made with this key.");
				}
			}
			return Encoding.UTF8.GetString(Plain);
		}

		/// <summary>
		/// Clears the key from memory.
		/// </summary>
		public void Burn()
		{
			Array.Clear(m_Key, 0, m_Key.Length);
		}

		private byte[] Run(bool bEncrypt, byte[] IV, byte[] Input)
		{
			PaddedBufferedBlockCipher Engine = new PaddedBufferedBlockCipher(new CbcBlockCipher(new BlowfishEngine()), new Pkcs7Padding());
			Engine.Init(bEncrypt, new ParametersWithIV(new KeyParameter(m_Key), IV));
			return Engine.DoFinal(Input);
		}
	}
}
