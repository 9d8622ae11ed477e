/// <summary>
/// Класс для шифрования и чтения/записи информации
/// 
/// Используемые функции:
/// SetInt (string name, int a) //Сохранение Int значения
/// SetFloat (string name, float a) //Сохранение Float значения
/// SetDouble (string name, double a) //Сохранение Double значения
/// GetInt (string name) //Чтение Int значения
/// GetFloat (string name) //Чтение Float значения
/// GetDouble (string name) //Чтение Double значения
/// SetDate (string name, DateTime Date) //Сохранение даты
/// GetDate (string name) //Чтение даты
/// 
/// </summary>
using UnityEngine;
using System;

/// <summary>
/// Stores values in PlayerPrefs with the key and the content shifted by a fixed character offset.
/// This only hides them from casual reading; shifting back by the same offset restores them.
/// </summary>
public static class PP
{
	private static int key = 457; //Ключ шифрования

	/// <summary>
	/// Сохранение Int значения
	/// </summary>
	public static void SetInt(string name, int a)
	{
		string temp = "";
		byte[] masByte = BitConverter.GetBytes (a); //преобразуем в массив
		for (int i = 0; i < 4; i++) 
		{
			// Each byte 0..255 becomes a character key+byte, which stays below 0xFFFF, so it
			// round-trips through a string.
			char c = (char)(masByte[i] + key);
			temp += c.ToString();
		}
		// Names are shifted as well, so raw PlayerPrefs keys saved with the same name are separate
		// entries from these.
		PlayerPrefs.SetString (EncriptStr (name), temp);
	}

	/// <summary>
	/// Сохранение Float значения
	/// </summary>
	public static void SetFloat(string name, float a)
	{
		string temp = "";
		byte[] masByte = BitConverter.GetBytes (a); //преобразуем в массив
		for (int i = 0; i < 4; i++) 
		{
			char c = (char)(masByte[i] + key);
			temp += c.ToString();
		}
		PlayerPrefs.SetString (EncriptStr (name), temp);
	}

	/// <summary>
	/// Сохранение Double значения
	/// </summary>
	public static void SetDouble(string name, double a)
	{
		string temp = "";
		byte[] masByte = BitConverter.GetBytes (a); //преобразуем в массив
		for (int i = 0; i < 8; i++) 
		{
			char c = (char)(masByte[i] + key);
			temp += c.ToString();
		}
		PlayerPrefs.SetString (EncriptStr (name), temp);
	}

	/// <summary>
	/// Запись String
	/// </summary>
	static void SetString(string name, string a)
	{
		
	}

	/// <summary>
	/// Чтение Int
	/// </summary>
	public static int GetInt(string name)
	{
		byte[] masByte = new byte[4];
		string str = PlayerPrefs.GetString (EncriptStr (name));
		// A missing key reads as 0. A stored string shorter than 4 characters would throw in the
		// loop.
		if (str != "") 
		{
			for (int i = 0; i < 4; i++) 
			{
				// The byte order is the machine's BitConverter order, so a save only reads back
				// correctly on a device with the same endianness.
				masByte [i] = (byte)(Convert.ToInt32(str[i]) - key);
			}
			return BitConverter.ToInt32 (masByte, 0);
		}
		else
			return 0;
	}
	/// <summary>
	/// Чтение Float
	/// </summary>
	public static float GetFloat(string name)
	{
		byte[] masByte = new byte[4];
		string str = PlayerPrefs.GetString (EncriptStr (name));
		if (str != "") 
		{
			for (int i = 0; i < 4; i++) 
			{
				masByte [i] = (byte)(Convert.ToInt32(str[i]) - key);
			}
			return BitConverter.ToSingle (masByte, 0);
		}
		else
			return 0;
	}
	/// <summary>
	/// Чтение Double
	/// </summary>
	public static double GetDouble(string name)
	{
		byte[] masByte = new byte[8];
		string str = PlayerPrefs.GetString (EncriptStr (name));
		if (str != "") 
		{
			for (int i = 0; i < 8; i++) 
			{
				masByte [i] = (byte)(Convert.ToInt32(str[i]) - key);
			}
			return BitConverter.ToDouble (masByte, 0);
		}
		else
			return 0;
	}

	/// <summary>
	/// Чтение String
	/// </summary>
	static void GetString(string name)
	{
		
	}

	/// <summary>
	/// Шифрование строки
	/// </summary>
	static string EncriptStr(string a)
	{
		string temp = "";
		for (int i = 0; i < a.Length; i++)
		{
			char c = (char)(a [i] + key);
			temp += c.ToString();
		}
		return temp;
	}

	/// <summary>
	/// Расшифровка строки
	/// </summary>
	static string DecriptStr(string a)
	{
		string temp = "";
		for (int i = 0; i < a.Length; i++)
		{
			char c = (char)(a [i] - key);
			temp += c.ToString();
		}
		return temp;
	}

	/// <summary>
	/// Преобразует DateTime в строку и сохраняет
	/// </summary>
	public static void SetDate(string name, DateTime Date)
	{
		// Six fields separated by '|', for example 2000|1|2|3|4|5; this string is then shifted
		// character by character.
		string dpt = Date.Year + "|" + Date.Month + "|" + Date.Day + "|" + Date.Hour + "|" + Date.Minute + "|" + Date.Second;
		PlayerPrefs.SetString (EncriptStr(name), EncriptStr(dpt));
	}
	/// <summary>
	/// Получает DateTime из строки
	/// </summary>
	public static DateTime GetDate(string name)
	{
		string dpt = DecriptStr (PlayerPrefs.GetString (EncriptStr (name))); 
		// A missing key gives an empty string and returns DateTime.MinValue; a malformed value
		// throws in Convert or in the DateTime constructor.
		if (dpt.Length > 0) 
		{			
			string[] dd = dpt.Split ('|');
			return new DateTime(Convert.ToInt32(dd[0]),Convert.ToInt32(dd[1]),Convert.ToInt32(dd[2]),Convert.ToInt32(dd[3]),Convert.ToInt32(dd[4]),Convert.ToInt32(dd[5]));
		} 
		else 
		{
			return DateTime.MinValue;
		}
	}

	/// <summary>
	/// Takes the plain name; the shifting is applied here, so callers must not shift it themselves.
	/// </summary>
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey (EncriptStr (key));
	}
}
