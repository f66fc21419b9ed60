/*
 * Static helpers for number and time formatting, direction signs, index wrapping and loading JSON
 * from Resources. UnitToFloat and the FloatToUnit family share two suffix tables that map letters
 * to powers of ten in steps of three, so a suffixed string can be read back to its magnitude. The
 * time helpers build zero-padded clock strings from integer seconds or milliseconds.
 * GetTimeUnixDate turns a timestamp into a remaining-time label through GetTimeSpan. The shown
 * code only reads the two tables, so the helpers keep no other state.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ValsaTor
{

    public class GameUtils : IWrap
    {
        /// <summary>
        /// Maps each suffix letter to its power of ten. UnitToFloat falls back to the exponent-0
        /// entry when the last character is not a letter in this table.
        /// </summary>
        static Dictionary<string, int> _unitDic = new Dictionary<string, int>
        {
            {"",0 },
            {"K",3 },
            {"M",6 },
            {"B",9 },
            {"T",12 },
            {"P",15 },
            {"E",18 },
            {"Z",21 },
            {"Y",24 },
            {"S",27 },
        };
        /// <summary>
        /// Inverse of _unitDic, keyed by the exponent that the formatters compute. An exponent
        /// above 27 has no entry, and the lookup then throws KeyNotFoundException.
        /// </summary>
        static Dictionary<int, string> _numberDic = new Dictionary<int, string>{
            {0, ""},
            {3, "K"},
            {6, "M"},
            {9, "B"},
            {12, "T"},
            {15, "P"},
            {18, "E"},
            {21, "Z"},
            {24, "Y"},
            {27, "S"},
        };

        /// <summary>
        /// 判断是否为编辑版本
        /// </summary>
        /// <returns></returns>
        public static bool IsRunEditor()
        {
            // Returns false unconditionally, so callers always take the non-editor branch.
            return false;
        }

        /// <summary>
        /// 将显示对象设置为原始状态，默认位置为0,0.
        /// </summary>
        /// <param name="tran"></param>
        public static void InitTranLocal(Transform tran)
        {
            // The Vector2 converts to a Vector3 with z = 0, so the position is fully reset.
            tran.localPosition = Vector2.zero;
            tran.localScale = Vector3.one;
            tran.localRotation = Quaternion.identity;
        }

        public static float UnitToFloat(string valueStr)
        {
            // Only the last character is checked as a suffix. For "1.5K", unitStr is "K", realStr
            // is "1.5" and the exponent is 3, so the result is 1.5 * 10^3 = 1500.
            int endIndex = valueStr.Length - 1;
            string unitStr = valueStr.Substring(endIndex, 1);
            string realStr;
            // A digit in last place, as in "250", is not a key, so the whole string is parsed with
            // exponent 0. An empty input makes Substring throw before this point.
            if (!_unitDic.ContainsKey(unitStr))
            {
                unitStr = "";
                realStr = valueStr;
            }
            else
            {
                realStr = valueStr.Substring(0, endIndex);
            }
            int unit = _unitDic[unitStr];
            return float.Parse(realStr) * Mathf.Pow(10, unit);
        }

        public static string FloatToUnit(float value)
        {
            string str = value.ToString();
            int index;

            // Large floats print in exponent form such as 1.5E+15. The last two characters (15)
            // are taken as the exponent and rounded down to a multiple of three.
            if (str.Contains("E"))
            {
                index = int.Parse(value.ToString().Substring(value.ToString().Length - 2, 2)) / 3 * 3;
            }
            else
            {
                value = Mathf.Floor(value);
                // The digit count of the floored value picks the group. 12345 has 5 digits, and (5
                // - 1) / 3 * 3 = 3, so the suffix is K.
                index = (value.ToString().Length - 1) / 3 * 3;
            }
            string unitStr = _numberDic[index];
            float realValue = value / Mathf.Pow(10, index);
            // Whole results print as they are. Otherwise one decimal is kept by truncating, so
            // 12.345 becomes 12.3 and the output is "12.3K".
            if (realValue % 1 == 0)
            {
                str = realValue + unitStr;
            }
            else
            {
                str = (Mathf.Floor(realValue * 10) / 10).ToString("F1") + unitStr;
            }
            return str;
        }

        public static string FloatToUnit3(float value)
        {
            string str = value.ToString();
            int index;

            if (str.Contains("E"))
            {
                index = int.Parse(value.ToString().Substring(value.ToString().Length - 2, 2)) / 3 * 3;
            }
            else
            {
                value = Mathf.Floor(value);
                index = (value.ToString().Length - 1) / 3 * 3;
            }
            string unitStr = _numberDic[index];
            float realValue = value / Mathf.Pow(10, index);
            // Precision falls as the leading part grows: whole values print bare, values of 100 or
            // more keep two truncated decimals and smaller values keep three.
            bool isInt = realValue % 1 == 0;
            bool isHundred = realValue >= 100;

            // For example, 123456 gives index 3 and 123.456, which is truncated to "123.45K".
            // 1234.5 floors to 1234 and gives "1.234K".
            if (isInt)
            {
                str = realValue + unitStr;
            }
            else if (isHundred)
            {
                float f = Mathf.Floor(realValue * 100) / 100;
                str = f.ToString("F2") + unitStr;
            }
            else
            {
                str = (Mathf.Floor(realValue * 1000) / 1000).ToString("F3") + unitStr;
            }
            return str;
        }

        public static string DoubleToUnit3(double value)
        {
            string str = value.ToString();
            int index;

            if (str.Contains("E"))
            {
                index = int.Parse(value.ToString().Substring(value.ToString().Length - 2, 2)) / 3 * 3;
            }
            else
            {
                value = Math.Floor(value);
                index = (value.ToString().Length - 1) / 3 * 3;
            }
            string unitStr = _numberDic[index];
            // Same grouping and truncation as FloatToUnit3, but the value is held as a double and
            // truncated with Math.Floor.
            double realValue = value / Mathf.Pow(10, index);
            bool isInt = realValue % 1 == 0;
            bool isHundred = realValue >= 100;

            if (isInt)
            {
                str = realValue + unitStr;
            }
            else if (isHundred)
            {
                double f = Math.Floor(realValue * 100) / 100;
                str = f.ToString("F2") + unitStr;
            }
            else
            {
                str = (Math.Floor(realValue * 1000) / 1000).ToString("F3") + unitStr;
            }
            return str;
        }

        public static int GetDir(int index)
        {
            // Maps 0 to 1 and 1 to -1, turning a side index into a sign.
            return -2 * index + 1;
        }

        public static float GetDir(float index)
        {
            return -2 * index + 1;
        }

        /// <summary>
        /// 毫秒转换
        /// </summary>
        /// <param name="millisecond"></param>
        /// <returns></returns>
        public static string ParseMillisecond(int millisecond)
        {
            int second = millisecond / 1000;
            // Hundredths come from the remainder. 12345 ms gives 12 seconds and 345 / 10 = 34,
            // printed "12:34", while 5070 gives "05:07". Seconds are not split into minutes.
            int hundredths = millisecond % 1000 / 10;

            string str = "";
            if (second < 10)
            {
                str += "0";
            }
            str += second + ":";
            if (hundredths < 10)
            {
                str += "0";
            }
            str += hundredths;

            return str;
        }

        /// <summary>
        /// 秒转换(HH:mm)
        /// </summary>
        /// <param name="scenond"></param>
        /// <returns></returns>
        public static string ParseSecondToHHMM(int scenond)
        {

            int hh = scenond / 3600;
            // Minutes are the remainder after whole hours. 3725 s gives hh 1 and mm 62 - 60 = 2,
            // printed "01:02", and the leftover seconds are dropped. Negative parts clamp to 00.
            int mm = scenond / 60 - hh * 60;
            if (hh < 0)
            {
                hh = 0;
            }
            if (mm < 0)
            {
                mm = 0;
            }

            return string.Format("{0}:{1}", string.Format("{0:d2}", hh), string.Format("{0:d2}", mm));
        }

        /// <summary>
        /// 秒转换(mm:ss)
        /// </summary>
        /// <param name="scenond"></param>
        /// <returns></returns>
        public static string ParseSecondToMMSS(int scenond)
        {
            int mm = scenond / 60;
            // Minutes are not capped at 60, so 3725 s prints "62:05" and 125 s prints "02:05".
            int ss = scenond - mm * 60;

            if (mm < 0)
            {
                mm = 0;
            }
            if (ss < 0)
            {
                ss = 0;
            }

            return string.Format("{0}:{1}", string.Format("{0:d2}", mm), string.Format("{0:d2}", ss));
        }

        /// <summary>
        /// 秒转换(HH:mm:ss)
        /// </summary>
        /// <param name="scenond"></param>
        /// <returns></returns>
        public static string ParseSecondToHHMMSS(int scenond)
        {
            int hh = scenond / 3600;
            int mm = scenond / 60 - hh * 60;
            // 3725 s gives 1 h, 2 min and 3725 - 120 - 3600 = 5 s, printed "01:02:05".
            int ss = scenond - mm * 60 - hh * 3600;
            if (hh < 0)
            {
                hh = 0;
            }
            if (mm < 0)
            {
                mm = 0;
            }
            if (ss < 0)
            {
                ss = 0;
            }

            // {0:d2} pads each part to at least two digits. Hours above 99 print in full.
            return string.Format("{0}:{1}:{2}", string.Format("{0:d2}", hh), string.Format("{0:d2}", mm), string.Format("{0:d2}", ss));
        }

        public static void DebugLogArr(int[] arr, string separator = " | ")
        {
            if (arr == null) { return; }
            // Every element, including the last, is followed by the separator. An empty array logs
            // an empty line.
            StringBuilder key = new StringBuilder();
            for (int i = 0, max = arr.Length; i < max; i++)
            {
                key.Append(arr[i]);
                key.Append(separator);
            }
            Debug.Log(key.ToString());
        }

        /// <summary>
        /// 通过此时天数，获得相对时间整点的
        /// </summary>
        /// <param name="day"></param>
        /// <param name="hour"></param>
        /// <returns></returns>
        public static DateTime GetTargetTime(int day, int hour)
        {
            DateTime times = DateTime.Now.AddDays(day);

            // Keeps only the date of now plus day and sets the time to hour:00:00. An hour outside
            // 0-23 makes the DateTime constructor throw.
            DateTime time = new DateTime(times.Year, times.Month, times.Day, hour, 0, 0);
            return time;
        }

        /// <summary>
        /// 通过天数，获得到那个时间点
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public static DateTime GetTargetTimeTick(int day)
        {
            DateTime times = DateTime.Now.AddDays(day);
            // Rebuilding from components drops the milliseconds of the shifted current time.
            DateTime time = new DateTime(times.Year, times.Month, times.Day, times.Hour, times.Minute, times.Second);

            return time;
        }

        /// <summary>
        /// 通过unix时间戳返回时间差
        /// </summary>
        /// <param name="unixDate"></param>
        /// <returns></returns>
        public static TimeSpan GetTimeSpan(long unixDate)
        {
            // Positive when the timestamp lies in the future and negative once it has passed.
            return TimeMgr.TimestampToDateTime(unixDate) - DateTime.Now;
        }

        public static string GetTimeUnixDate(long unixDate)
        {
            TimeSpan ts = GetTimeSpan(unixDate);
            string time = "";
            // Under one day the label shows hours and minutes, with a trailing space. Otherwise it
            // shows days and hours and drops the minutes. A past timestamp gives negative parts.
            if (ts.Days <= 0)
            {
                time = $"{ts.Hours}h {ts.Minutes}m ";
            }
            else
            {
                time = $"{ts.Days}d {ts.Hours}h";
            }
            return time;
        }

        /// <summary>
        /// 根据文件名称加载数据文件
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T GetJson<T>(string key)
        {
            // The key is a path under a Resources folder, given without extension. If no TextAsset
            // is found, Load returns null and reading text throws.
            return JsonMapper.ToObject<T>(Resources.Load<TextAsset>(string.Format("{0}", key)).text);
        }

        public static int RepeatIndex(int val, int max)
        {
            // A max below 1 has no valid index, so 0 is returned.
            if (max < 1) { return 0; }
            // Wraps val into [0, max) by repeated addition or subtraction. With max 5, -1 gives 4
            // and 12 gives 2.
            while (val < 0)
            {
                val += max;
            }
            while (val >= max)
            {
                val -= max;
            }
            return val;
        }

    }
}
