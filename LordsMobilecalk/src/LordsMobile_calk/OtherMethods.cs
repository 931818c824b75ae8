/*
 * Static helpers for display and saved state. Times in seconds become "Nd Nh Nm Ns" strings,
 * optionally after dividing by a research speed. Counts become short K/M/B forms or groups of
 * three digits. The research levels, academy level and speed are written to one text string and
 * read back from it. The serialize and deserialize methods share one format, so they must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace LordsMobile_calk
{
    public static class OtherMethods
    {
        /// <summary>
        /// Divides by UserData.SpeedResearch and rounds up. Time 100 at speed 3 leaves remainder 1,
        /// so the result is (uint)33.33 + 1 = 34 seconds.
        /// </summary>
        public static string ParseIntToDate_andUseSpeedResearch(uint time)
        {
            if (time == 0)
                return "0d 0h 0m 0s";

            float remainder = time % UserData.SpeedResearch;
            if (remainder == 0f)
                time = (uint)(time / UserData.SpeedResearch);
            else
                time = (uint)(time / UserData.SpeedResearch) + 1;

            return ParseIntToDate(time);
        }
        public static string ParseIntToDate_andUseSpeedResearch(ulong time, float speed)
        {
            if (time == 0)
                return "0d 0h 0m 0s";

            float remainder = time % speed;
            if (remainder == 0f)
                time = (ulong)(time / speed);
            else
                time = (ulong)(time / speed) + 1;

            return ParseIntToDate(time);
        }

        /// <summary>
        /// Example with 90061: 1 second, 1501 minutes gives 1, 25 hours gives 1, and 1 day,
        /// producing "1d 1h 1m 1s " with a trailing space.
        /// </summary>
        public static string ParseIntToDate(ulong time)
        {
            ulong seconds = time % 60;
            ulong minutes = (time - seconds) / 60 % 60;
            ulong hours = ((time - seconds) / 60 - minutes) / 60 % 24;
            ulong days = (((time - seconds) / 60 - minutes) / 60 - hours) / 24;
            return days.ToString() + "d " +
                hours.ToString() + "h " + minutes.ToString() + "m " + seconds.ToString() + "s ";
        }

        /// <summary>
        /// Formats with the current culture, so under the ',' decimal mark that App sets, 1500000
        /// reads "1,5М".
        /// </summary>
        public static string ParseNumberMillion(ulong number)
        {
            return string.Format("{0:0.0}М", number / 1000000d);
        }

        /// <summary>
        /// Picks the unit from the range: 999 stays "999", 1500 gives "1,5K" and 2500000000 gives
        /// "2,5B".
        /// </summary>
        public static string ParseNumber(uint number)
        {
            if (number >= 1000 && number < 1000000)
                return string.Format("{0:0.0}K", number / 1000d);
            else if (number >= 1000000 && number < 1000000000)
                return string.Format("{0:0.0}M", number / 1000000d);
            else if (number >= 1000000000)
                return string.Format("{0:0.0}B", number / 1000000000d);
            return number.ToString();
        }
        //разбивка цифр на категории по 3 цифр с пробелам
        public static string SplitCountOnCategory(string text)
        {
            if (text.Length <= 3)
                return text;

            //берем остаток от деления 
            int lostChar = text.Length % 3;

            //результирующая строка
            string result = "";
            for (int i = 0; i < text.Length; i++)
            {
                // A space goes before each index whose distance from the end is a multiple of
                // three. "1234567" has remainder 1, so spaces fall before indexes 1 and 4, giving
                // "1 234 567". With remainder 0, the i != 0 check keeps a space off the front.
                if (i % 3 == lostChar && i != 0)
                {
                    result += " ";
                }
                result += text[i];
            }
            return result;
        }

        //СЕРИАЛИЗАЦИЯ
        public static string SerializeListResearchData(Dictionary<string, Dictionary<string, Research>> listResearchs)
        {
            // The output is three sections separated by '.', such as
            // "Builds={academy:5;}.SpeedResearch={speedResearch:1,5;}.Research={economic:foodProduction:2;...}".
            // Under App's ',' decimal mark, a fractional speed contains no '.' that would split a
            // section.
            string date = "";

            date += string.Format("Builds={{academy:{0};}}.", UserData.AcademyLVL);
            date += string.Format("SpeedResearch={{speedResearch:{0};}}.", UserData.SpeedResearch);

            date += "Research=";
            date += "{";
            foreach (var category in listResearchs)
            {
                //"category;research;currentLVL;"
                foreach (var item in category.Value)
                    date += string.Format("{0}:{1}:{2};", category.Key, item.Key, item.Value.CurrentLVLResearch);
            }
            date += "}";

            return date;
        }
        //ДЕсеРИАЛИЗАЦИЯ
        public static Dictionary<string, Dictionary<string, Research>> DeserializeListResearchData(Dictionary<string, Dictionary<string, Research>>listResearchs, string text)
        {
            var allData = text.Split('.');

            for (int i = 0; i < allData.Length; i++)
            {
                var dataAndKey = allData[i].Split('=');

                // Keeps the text between the first '{' and the last '}', minus the final ';'. For
                // "{academy:5;}", left is 1 and the length becomes 11 - 1 = 10, so Substring(1, 9)
                // yields "academy:5". Dropping the ';' means the Research split has no empty last
                // item.
                int index_LeftScope = dataAndKey[1].IndexOf('{') + 1;              
                int index_RightScope = dataAndKey[1].LastIndexOf('}') - index_LeftScope;

                dataAndKey[1] = dataAndKey[1].Substring(index_LeftScope, index_RightScope - 1);

                switch (dataAndKey[0])
                {
                    case "Builds":
                        UserData.AcademyLVL = Int32.Parse(dataAndKey[1].Split(':')[1]);
                        break;
                    case "SpeedResearch":
                        UserData.SpeedResearch = float.Parse(dataAndKey[1].Split(':')[1]);
                        break;
                    case "Research":
                        var research = dataAndKey[1].Split(';');

                        for (int j = 0; j < research.Length; j++)
                        {
                            var data = research[j].Split(':');

                            // Sets both levels to the saved value. A category or research key that
                            // is not in listResearchs throws KeyNotFoundException; the dictionary
                            // passed in is changed in place and returned.
                            listResearchs[data[0]][data[1]].BiginLVLResearch = Int32.Parse(data[2]);
                            listResearchs[data[0]][data[1]].CurrentLVLResearch = Int32.Parse(data[2]);
                        }

                        break;
                }
            }

            return listResearchs;
        }
    }
}
