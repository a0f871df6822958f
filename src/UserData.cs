using UnityEngine;

/// <summary>
/// Game records kept in PlayerPrefs under their own keys, saved at once. Bools are stored as 1/0;
/// GetValue hands back a value of its default's type.
/// </summary>
public class UserData : Singleton<UserData>
{
	public object GetValue(string key, object defaultValue)
	{
		if (defaultValue is bool) {
			return PlayerPrefs.GetInt(key, (bool)defaultValue ? 1 : 0) == 1;
		}
		if (defaultValue is int) {
			return PlayerPrefs.GetInt(key, (int)defaultValue);
		}
		return PlayerPrefs.GetString(key, (string)defaultValue);
	}

	public void SetValue(string key, object value)
	{
		if (value is bool) {
			PlayerPrefs.SetInt(key, (bool)value ? 1 : 0);
		} else if (value is int) {
			PlayerPrefs.SetInt(key, (int)value);
		} else {
			PlayerPrefs.SetString(key, (string)value);
		}
		PlayerPrefs.Save();
	}
}
