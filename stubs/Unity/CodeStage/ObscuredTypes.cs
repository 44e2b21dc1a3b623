// Stand-in for the Anti-Cheat Toolkit plug-in: ObscuredInt holds a plain int (nothing is hidden)
// and ObscuredPrefs stores through UnityEngine.PlayerPrefs under the same keys.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private int value;

        public ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt obscured)
        {
            return obscured.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj is ObscuredInt)
                return ((ObscuredInt)obj).value == value;
            if (obj is int)
                return (int)obj == value;
            return false;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
    }

    public static class ObscuredPrefs
    {
        public static int GetInt(string key)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Writes the plain number, so PlayerPrefs.GetInt reads the same value back; the
            // plug-in stores values encrypted.
            PlayerPrefs.SetInt(key, value);
        }

        public static bool GetBool(string key)
        {
            return PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }
    }
}
