/*
 * A lazily loaded singleton base backed by PlayerPrefs. The first read of Instance registers
 * LitJson converters, then either deserializes the JSON stored under the type's full name or
 * creates a default T. Save writes the current object back. Reset deletes the key and drops the
 * cached instance, so the next read starts fresh.
 */
using UnityEngine;
using System.Numerics;
using LitJson;
using System;

public abstract class SavableSingleton<T> where T : SavableSingleton<T> , new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // BigInteger and decimal are written as strings and read back from strings, which
                // keeps digits beyond double range. float is written through double.
                JsonMapper.RegisterExporter<float>((obj, writer) => writer.Write(Convert.ToDouble(obj)));
                JsonMapper.RegisterExporter<decimal>((obj, writer) => writer.Write(Convert.ToString(obj)));
                JsonMapper.RegisterExporter<BigInteger>((obj, writer) => writer.Write(Convert.ToString(obj)));
                JsonMapper.RegisterImporter<double, float>(input => Convert.ToSingle(input));
                JsonMapper.RegisterImporter<int, long>(input => Convert.ToInt64(input));
                JsonMapper.RegisterImporter<string, decimal>(input => Convert.ToDecimal(input));
                JsonMapper.RegisterImporter<string, BigInteger>(input => new BigInteger(input));

                var json  = PlayerPrefs.GetString(GetSaveKey());
                // An empty string, which is what a missing key returns, falls through to new T().
                if(json.Length > 0) instance = JsonMapper.ToObject<T>(json);

                else instance = new T();
            }
            return instance;
        }
    }

    public void Save()
    {
        PlayerPrefs.SetString(GetSaveKey(),JsonMapper.ToJson(this));
        PlayerPrefs.Save();
    }

    public void Reset()
    {
        PlayerPrefs.DeleteKey(GetSaveKey());
        instance = null;
    }

    static string GetSaveKey()
    {
        return typeof(T).FullName;
    }
}
