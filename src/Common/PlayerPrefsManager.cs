/*
 * Wraps PlayerPrefs so that every value is stored as a JSON string, optionally encrypted. The
 * typed getters and setters all pass through GetObject and SetObject, which serialize with
 * Serializer. When a secret is given, they encrypt with AES in CBC mode under a key derived from
 * the secret and store the result as Base64. A value must be read with the same type and secret it
 * was written with.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using elbeRo.Serialization;
using UnityEngine;

/// <summary>
/// Typed values in the PlayerPrefs, stored as JSON; with an encryption secret the stored text is
/// encrypted with it and only the same secret reads it back.
/// </summary>
public static class PlayerPrefsManager
{
	public static bool GetBool(string key, bool defaultValue = false, string encryptionSecret = null)
	{
		return GetObject(key, defaultValue, encryptionSecret);
	}

	public static float GetFloat(string key, float defaultValue = 0f, string encryptionSecret = null)
	{
		return GetObject(key, defaultValue, encryptionSecret);
	}

	public static int GetInt(string key, int defaultValue = 0, string encryptionSecret = null)
	{
		return GetObject(key, defaultValue, encryptionSecret);
	}

	public static string GetString(string key, string defaultValue = null, string encryptionSecret = null)
	{
		return GetObject(key, defaultValue, encryptionSecret);
	}

	public static T GetObject<T>(string key, T defaultValue = default(T), string encryptionSecret = null)
	{
		// A missing key returns the default without calling the serializer.
		if(!PlayerPrefs.HasKey(key))
			return defaultValue;
		string text = PlayerPrefs.GetString(key);
		// A null or empty secret means the stored text is plain JSON.
		return Serializer.FromJson<T>(string.IsNullOrEmpty(encryptionSecret) ? text : Decrypt(text, encryptionSecret));
	}

	public static void SetBool(string key, bool value, string encryptionSecret = null)
	{
		SetObject(key, value, encryptionSecret);
	}

	public static void SetFloat(string key, float value, string encryptionSecret = null)
	{
		SetObject(key, value, encryptionSecret);
	}

	public static void SetInt(string key, int value, string encryptionSecret = null)
	{
		SetObject(key, value, encryptionSecret);
	}

	public static void SetString(string key, string value, string encryptionSecret = null)
	{
		SetObject(key, value, encryptionSecret);
	}

	public static void SetObject(string key, object value, string encryptionSecret = null)
	{
		string text = Serializer.ToJson(value);
		PlayerPrefs.SetString(key, string.IsNullOrEmpty(encryptionSecret) ? text : Encrypt(text, encryptionSecret));
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}

	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
	}

	private static Aes CreateAes(string secret)
	{
		Aes aes = Aes.Create();
		// SHA-256 turns a secret of any length into a 32-byte key, so AES runs with a 256-bit key.
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
		return aes;
	}

	private static string Encrypt(string text, string secret)
	{
		using(Aes aes = CreateAes(secret))
			return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), new byte[16]));
	}

	private static string Decrypt(string text, string secret)
	{
		// Mirrors Encrypt in reverse: Base64 to bytes, decryption under the same derived key, then
		// UTF-8 back to JSON.
		using(Aes aes = CreateAes(secret))
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), new byte[16]));
	}
}
