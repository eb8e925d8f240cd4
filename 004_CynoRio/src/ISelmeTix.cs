namespace CynoRio
{
	/// <summary>
	/// EncryptAES returns base64 that DecryptAES reverses with the same sharedSecret. Unscramble
	/// reverses Scramble and needs no key.
	/// </summary>
	public interface ISelmeTix
	{
		/// <summary>
		/// Handles the common case of creating an AES 256 bit encrypted text token.  Uses sharedSecret for the encrypt/decrypt key and DefaultSalt for the salt.
		/// </summary>
		string EncryptAES(string input, string sharedSecret);

		/// <summary>
		/// Handles the common case of decoding an AES 256 bit encrypted text token.  Uses sharedSecret for the encrypt/decrypt key and DefaultSalt for the salt.
		/// </summary>
		string DecryptAES(string input, string sharedSecret);

		/// <summary>
		/// Obfiscate the input
		/// </summary>
		string Scramble(string input);

		/// <summary>
		/// Undoes the obfiscation
		/// </summary>
		string Unscramble(string input);

	}
}
