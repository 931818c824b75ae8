using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.StandIn;
using Xunit;

// The pages are single instances, so the tests that use them run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LordsMobile_calk.Tests
{
    /// <summary>
    /// The app started once in this process on the stand-in phone, with a phone storage of its own,
    /// under a culture whose decimal mark is "." (the machine's). Taps go by what the screen shows.
    /// </summary>
    static class OnPhone
    {
        static bool _started;

        public static string Start()
        {
            if (!_started)
            {
                Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("phone").FullName);
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                Phone.Start();
                _started = true;
            }
            return Phone.Screen();
        }

        public static LocalizationLanguage.Language Texts
        {
            get
            {
                if (!_started)
                    Start();
                return UserData.LanguageApp;
            }
        }

        /// <summary>Goes to the start page and taps one of its buttons.</summary>
        public static string Open(string startButton)
        {
            // alerts that an earlier test left are dismissed, as a user would
            while (Phone.Alert != null)
                Phone.AnswerAlert(false);
            if (!Start().Contains("<" + Texts.PageStart.Button_Text_Exit + ">"))
                Tap("[image Image.IconNavigationMenu.Home.png]");
            return Tap("<" + startButton + ">");
        }

        public static string Tap(string text)
        {
            Phone.Screen();
            Assert.True(Phone.Tap(text), "nothing to tap: " + text + "\n" + Phone.Screen());
            return Phone.Screen();
        }

        /// <summary>Taps what stands on the screen line that holds lineText.</summary>
        public static string TapIn(string lineText, string text)
        {
            string line = Phone.Screen().Split('\n').First(screenLine => screenLine.Contains(lineText));
            Match match = Regex.Match(line, @"\[(\d+)\] " + Regex.Escape(text));
            Assert.True(match.Success, "no " + text + " in: " + line);
            Phone.Tap(int.Parse(match.Groups[1].Value));
            return Phone.Screen();
        }

        /// <summary>Selects the line, then types the value as Keys does.</summary>
        public static string Type(string line, string value)
        {
            Tap(line);
            return Keys(value);
        }

        /// <summary>Clears the selected line with the keypad's "&lt;" and types the value.</summary>
        public static string Keys(string value)
        {
            for (int i = 0; i < 12; i++)
                Tap("<<>");
            foreach (char key in value)
                Tap("<" + key + ">");
            return Phone.Screen();
        }

        /// <summary>The screen line that holds the text.</summary>
        public static string Line(string text)
        {
            return Phone.Screen().Split('\n').FirstOrDefault(line => line.Contains(text));
        }
    }

    /// <summary>
    /// The app as its own process, driven through the terminal as a user would; for what ends the
    /// process (Exit, the language swap) and for restarts.
    /// </summary>
    sealed class ChildPhone : IDisposable
    {
        readonly Process _process;

        public ChildPhone(string home)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "LordsMobile_calk.Droid.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            start.Environment["HOME"] = home;
            // a culture whose decimal mark is "."
            start.Environment["LANG"] = "en_US.UTF-8";
            _process = Process.Start(start);
            Screen = Read();
        }

        public static string NewHome() => Directory.CreateTempSubdirectory("phone").FullName;

        /// <summary>What the phone printed since the last input.</summary>
        public string Screen { get; private set; }

        public bool Ended => _process.WaitForExit(20000);

        public string Tap(string text)
        {
            Match match = Regex.Match(Screen, @"\[(\d+)\] " + Regex.Escape(text));
            Assert.True(match.Success, "nothing to tap: " + text + "\n" + Screen);
            return Send(match.Groups[1].Value);
        }

        public string Send(string line)
        {
            _process.StandardInput.WriteLine(line);
            Screen = Read();
            return Screen;
        }

        // Reads up to the next prompt (a tap, or an alert's answer), or to the end of the process.
        string Read()
        {
            Task<string> read = Task.Run(() =>
            {
                StringBuilder output = new StringBuilder();
                int next;
                while ((next = _process.StandardOutput.Read()) >= 0)
                {
                    output.Append((char)next);
                    string text = output.ToString();
                    if (text.EndsWith("tap (number, q quits)> ") || text.EndsWith("\n> "))
                        break;
                }
                return output.ToString();
            });
            Assert.True(read.Wait(30000), "the phone did not answer");
            return read.Result;
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.Dispose();
        }
    }
}
