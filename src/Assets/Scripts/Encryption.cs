using System;
using System.Text;

public static class Encryption {

	/* @var key - the fixed key every stored value is XORed with */
	private static readonly byte[] key = Encoding.UTF8.GetBytes ("T0rv@fen-M0nsterDefends");

	/* @method - Encrypt
	 * XORs the text's UTF-8 bytes with the key and writes them as Base64 (what PlayerPrefs keeps)
	 * */
	public static string Encrypt (string text) {
		byte[] bytes = Encoding.UTF8.GetBytes (text);
		return Convert.ToBase64String (xorWithKey (bytes));
	}

	/* @method - Decrypt
	 * Reads the Base64 text back and XORs it with the same key
	 * */
	public static string Decrypt (string text) {
		byte[] bytes = Convert.FromBase64String (text);
		return Encoding.UTF8.GetString (xorWithKey (bytes));
	}

	private static byte[] xorWithKey (byte[] bytes) {
		byte[] result = new byte[bytes.Length];
		for (int i = 0; i < bytes.Length; i++) {
			result [i] = (byte)(bytes [i] ^ key [i % key.Length]);
		}
		return result;
	}
}
