using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CynoRio
{
	/// <summary>
	/// The AES helpers throw ArgumentNullException for null or empty text or password. Scramble
	/// draws a fresh random seed on every call, so one input gives varying output.
	/// </summary>
	public class SelmeTix : ISelmeTix
	{
		/// <summary>
		/// Handles the common case of creating an AES 256 bit encrypted text token.  Uses sharedSecret for the encrypt/decrypt key and DefaultSalt for the salt.
		/// </summary>
		public string EncryptAES(string input, string sharedSecret)
		{
			return EncryptStringAES(input, sharedSecret);
		}

		/// <summary>
		/// Handles the common case of decoding an AES 256 bit encrypted text token.  Uses sharedSecret for the encrypt/decrypt key and DefaultSalt for the salt.
		/// </summary>
		public string DecryptAES(string input, string sharedSecret)
		{
			return DecryptStringAES(input, sharedSecret);
		}

		/// <summary>
		/// Obfiscate the input
		/// </summary>
		public string Scramble(string input)
		{
			return LorrolioScramble(input);
		}

		/// <summary>
		/// Undoes the obfiscation
		/// </summary>
		public string Unscramble(string input)
		{
			return LorrolioUnscramble(input);
		}

		/// <summary>
		/// The AES key is derived from this salt, so changing it leaves every earlier token
		/// undecryptable.
		/// </summary>
		private const string DefaultSalt = "jchsdo873492js";
		private const int CH_RANGE = 94;
		private const int UCH_RANGE = 222;
		private const int EXT_RANGE = 128;

		/// <summary>
		/// Encrypt the given string using AES.  The string can be decrypted using 
		/// DecryptStringAES().  The sharedSecret parameters must match.
		/// </summary>
		/// <param name="password">An arbitrary string used to create the password.</param>
		protected static string EncryptStringAES(string plainText, string password)
		{
			if (string.IsNullOrEmpty(plainText))
				throw new ArgumentNullException("plainText");

			if (string.IsNullOrEmpty(password))
				throw new ArgumentNullException("password");
			return EncryptStringAES(plainText, password, DefaultSalt);
		}

		protected static string EncryptStringAES(string plainText, string password, string salt)
		{
			if(string.IsNullOrEmpty(plainText))
				throw new ArgumentNullException("plainText");

			if(string.IsNullOrEmpty(password))
				throw new ArgumentNullException("password");

			if (string.IsNullOrEmpty(salt))
				throw new ArgumentNullException("salt");

			// Get default bytes for salt used as hash.
			byte[] saltBytes = Encoding.ASCII.GetBytes(salt);

			string outStr = null;

			// Encrypt the string to an array of bytes.
			RijndaelManaged myAlg = null;

			try
			{
				// generate the key from the shared password and the salt.
				Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, saltBytes);

				// Create a RijndaelManaged object
				// with the specified key and IV.
				myAlg = new RijndaelManaged();
				// RijndaelManaged defaults to a 256-bit key, so 32 derived bytes are taken. The IV
				// is random per instance, which is why it is stored with the ciphertext.
				myAlg.Key = key.GetBytes(myAlg.KeySize / 8);

				// Create a encryptor to perform the stream transform.
				ICryptoTransform encryptor = myAlg.CreateEncryptor(myAlg.Key, myAlg.IV);
				// Create the streams used for encryption.
				using (MemoryStream msEncrypt = new MemoryStream())
				{
				    // prepend the IV
				    msEncrypt.Write(BitConverter.GetBytes(myAlg.IV.Length), 0, sizeof(int));
				    // The layout is a 4-byte IV length in platform byte order, then the IV, then
				    // the ciphertext. ReadByteArray reads the same prefix back.
				    msEncrypt.Write(myAlg.IV, 0, myAlg.IV.Length);
					// The final padded block is written only when these streams are disposed, so
					// ToArray runs after both using blocks.
					using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
					{
						using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
						{
							//Write all data to the stream.
							swEncrypt.Write(plainText);
						}
					}
					
					//dump encrypted contents to string
					outStr = Convert.ToBase64String(msEncrypt.ToArray());
				}
			}
			finally
			{
				// Clear the RijndaelManaged object.
				if (myAlg != null)
					myAlg.Clear();
			}

			// Return the encrypted base64string.
			return outStr;
		}

		/// <summary>
		/// Decrypt the given string using AES.  The string must have been encrypted 
		/// using  EncryptStringAES().  The sharedSecret parameters must match.
		/// </summary>
		/// <param name="password">An arbitrary string used to create the password.</param>
		protected static string DecryptStringAES(string cipherText, string password)
		{
			if (string.IsNullOrEmpty(cipherText))
				throw new ArgumentNullException("cipherText");

			if (string.IsNullOrEmpty(password))
				throw new ArgumentNullException("password");
			return DecryptStringAES(cipherText, password, DefaultSalt);
		}

		protected static string DecryptStringAES(string cipherText, string password, string salt)
		{
			if (string.IsNullOrEmpty(cipherText))
				throw new ArgumentNullException("cipherText");

			if (string.IsNullOrEmpty(password))
				throw new ArgumentNullException("password");

			if (string.IsNullOrEmpty(salt))
				throw new ArgumentNullException("salt");

			// Get default bytes for salt used as hash.
			byte[] saltBytes = Encoding.ASCII.GetBytes(salt);

			// Declare RijndaelManaged object 
			// used to decrypt the data.
			RijndaelManaged aesAlg = null; 

			// Declare the string used to hold
			// the decrypted text.
			string outputString = null;  

			try
			{
				// generate the key from the shared password and the salt.
				Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, saltBytes);

				// decode the base64 input text
				byte[] cipherArray = null;
				// Input that is not valid base64 is returned unchanged, so plain text passes
				// through DecryptAES.
				try
				{ 
					cipherArray = Convert.FromBase64String(cipherText);
				}
				catch(Exception e)
				{
					// Perhaps this was not in base-64, so just return it un-decoded.
					if (e is FormatException || e is ArgumentNullException)
					{
						// This not in base-64 decodable format, so just return it un-decoded
						outputString = cipherText;
						return outputString;  //outputString is now plaintext and we are done
					}
					throw;
				}

				// Create the streams used for decryption.                
				using (MemoryStream msDecrypt = new MemoryStream(cipherArray))
				{
					// Create a RijndaelManaged object
					// with the specified key and IV.
					aesAlg = new RijndaelManaged();
					aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
					// The IV must be read before the CryptoStream wraps msDecrypt, so decryption
					// starts at the first ciphertext byte.
					aesAlg.IV = ReadByteArray(msDecrypt);

					// Create a decrytor to perform the stream transform.
					ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

					using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
					{
						using (StreamReader srDecrypt = new StreamReader(csDecrypt))
						{
							// Read the decrypted bytes from the decrypting stream
							// and place them in a string.
							outputString = srDecrypt.ReadToEnd();
						}
					}
				}
			}
			finally
			{
				// Clear the RijndaelManaged object.
				if (aesAlg != null)
					aesAlg.Clear();
			}

			return outputString;
		}

		protected static byte[] ReadByteArray(Stream s)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s");
			}
			byte[] rawLength = new byte[sizeof(int)];
			if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
			{
				throw new SystemException("Stream did not contain properly formatted byte array");
			}

			// A negative stored length makes this allocation throw.
			byte[] buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
			// This needs a single Read to return the whole array, which holds for a MemoryStream.
			if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
			{
				throw new SystemException("Did not read byte array properly");
			}

			return buffer;
		}


		/// <summary>
		/// Obfiscates a given string. 
		/// </summary>
		protected string LorrolioScramble(string input)
		{
			int i, j, iNum, iOff, iSeq, iStep;
			byte byOffsetChar = System.Text.ASCIIEncoding.ASCII.GetBytes(new [] { ' ' })[0];
			//NOTE: caller is assured that given input string is not null

			byte[] byInput = System.Text.ASCIIEncoding.ASCII.GetBytes(input);

			// The one extra byte at the end carries the seed.
			byte[] byOutput = new byte[input.Length + 1];
			j = input.Length;
			iSeq = -1;

			Random r = new Random();
			iNum = r.Next();

			// For example, 10 + 32 = 42, and 42 | 128 = 170, giving iOff 18 and iStep 5.
			iNum = (iNum % CH_RANGE) + byOffsetChar;
			iNum |= EXT_RANGE;			//set to ensure extended character set

			iOff = iNum / 10 + 1;
			iStep = iNum % 10 + 5;
            
			// Characters are written from the end backwards, so the first input character lands
			// just before the seed.
			byOutput[j] = (byte)iNum;

			for (i = 0; i < input.Length; i++)
			{
				// The offset alternates in sign, starting negative. C# % keeps the sign of the
				// dividend, hence the correction below.
				iNum = ( ((int)(byInput[i]) - byOffsetChar) + ((i + 1) * iOff * iSeq) + iStep) % UCH_RANGE;

				if (iNum < 0)
					iNum += UCH_RANGE;

				iNum = iNum + byOffsetChar;
				iSeq = -iSeq;
				--j;

				byOutput[j] = (byte)iNum;
			}

			return (System.Convert.ToBase64String(byOutput));
		}

		/// <summary>
		/// Unobfiscates a given string
		/// </summary>
		protected string LorrolioUnscramble(string input)
		{
			string strOutput = string.Empty;
			int i, j, iNum, iOff, iSeq, iStep, iMod;
			byte byOffsetChar = ASCIIEncoding.ASCII.GetBytes(new [] { ' ' })[0];

			// Empty input fails at the seed read below, because there is no last byte.
			byte[] byInput = System.Convert.FromBase64String(input);
			byte[] byOutput = new byte[byInput.Length + 1];

			iSeq = -1;

			iNum = byInput[byInput.Length - 1];

			// Scramble always sets the high bit, so its output always takes the UCH_RANGE path.
			if ((iNum & EXT_RANGE) != 0) {
				iMod = UCH_RANGE;
			} else {
				iMod = CH_RANGE;
				iNum = iNum & ~EXT_RANGE;
			}
			
			// These are computed from the seed with the high bit still included, as in Scramble.
			iOff = iNum / 10 + 1;
			iStep = iNum % 10 + 5;

			if (byInput.Length > 1) {
				i = byInput.Length - 2;
				j = 0;
				while (i >= 0)
				{
					// This inverts the Scramble step while walking byInput backwards, so j is the
					// original character index.
					iNum = ((int)(byInput[i]) - byOffsetChar - ((j + 1) * iOff * iSeq) - iStep) % iMod;
					if (iNum < 0)
						iNum += iMod;
					iNum += byOffsetChar;
					iSeq = -iSeq;
					byOutput[j] = (byte)iNum;
					--i;
					++j;
				}

				// byOutput has two more bytes than there are characters. For example, 3 characters
				// give 4 input bytes, a 5-byte buffer and a count of 3.
				strOutput = ASCIIEncoding.ASCII.GetString(byOutput, 0, byOutput.Length - 2);
			}
			return strOutput;
		}
	}
}
