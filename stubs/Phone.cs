// Stand-in for the phone. Main starts the launcher activity as Android does, then shows the
// current page in the terminal as text: labels (a red background marked so), entries, switches,
// buttons and images (by resource id); hidden views are left out. Each thing that can be tapped
// gets a number before it, and a typed number taps it; q quits. Alerts are printed, and one with
// two buttons is answered by typing. A view whose type has a registered renderer (a banner) is
// shown through that renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Android.StandIn
{
    public static class Phone
    {
        static readonly object _subscriber = new object();
        static readonly ConditionalWeakTable<VisualElement, IStandInRenderer> _renderers = new ConditionalWeakTable<VisualElement, IStandInRenderer>();
        static readonly Queue<AlertArguments> _alerts = new Queue<AlertArguments>();
        static readonly List<KeyValuePair<string, Action>> _taps = new List<KeyValuePair<string, Action>>();

        public static int Main(string[] args)
        {
            Start();
            while (true)
            {
                Android.OS.Looper.RunPending();
                while (_alerts.Count > 0)
                {
                    AlertArguments alert = _alerts.Peek();
                    Console.WriteLine();
                    Console.WriteLine("== " + alert.Title + " ==");
                    Console.WriteLine(alert.Message);
                    if (alert.Accept == null)
                    {
                        Console.WriteLine("[" + alert.Cancel + "]");
                        AnswerAlert(false);
                        continue;
                    }
                    Console.Write("[1] " + alert.Accept + "   [2] " + alert.Cancel + "\n> ");
                    string answer = Console.ReadLine();
                    if (answer == null)
                        return 0;
                    if (answer.Trim() == "1" || answer.Trim() == "2")
                        AnswerAlert(answer.Trim() == "1");
                }

                Console.WriteLine();
                Console.WriteLine(Screen());
                Console.Write("tap (number, q quits)> ");
                string line = Console.ReadLine();
                if (line == null || line.Trim() == "q")
                    return 0;
                if (!int.TryParse(line.Trim(), out int number) || !Tap(number))
                    Console.WriteLine("type a number from the screen, or q");
            }
        }

        /// <summary>Creates the launcher activity and calls its OnCreate, as Android does.</summary>
        public static void Start()
        {
            // the app's own storage, which Android gives every app: FileWorker saves there
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create);
            MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, (page, alert) => _alerts.Enqueue(alert));
            Type launcher = Assembly.GetExecutingAssembly().GetTypes()
                .First(type => type.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
            ((Android.App.Activity)Activator.CreateInstance(launcher)).PerformCreate(null);
            Android.OS.Looper.RunPending();
        }

        /// <summary>The alert waiting for an answer, as "title: message", or null.</summary>
        public static string Alert => _alerts.Count == 0 ? null : _alerts.Peek().Title + ": " + _alerts.Peek().Message;

        public static void AnswerAlert(bool accept)
        {
            _alerts.Dequeue().SetResult(accept);
        }

        /// <summary>The current page as text; numbers what can be tapped.</summary>
        public static string Screen()
        {
            _taps.Clear();
            Page page = Application.Current.MainPage;
            return string.Join("\n", Render(page is ContentPage contentPage ? contentPage.Content : null));
        }

        public static bool Tap(int number)
        {
            if (number < 1 || number > _taps.Count)
                return false;
            _taps[number - 1].Value();
            Android.OS.Looper.RunPending();
            return true;
        }

        /// <summary>Taps the thing on the last screen whose line is the text, else the first that holds it.</summary>
        public static bool Tap(string text)
        {
            int index = _taps.FindIndex(tap => tap.Key == text);
            if (index < 0)
                index = _taps.FindIndex(tap => tap.Key.Contains(text));
            return index >= 0 && Tap(index + 1);
        }

        static List<string> Render(View view)
        {
            List<string> lines = new List<string>();
            if (view == null || !view.IsVisible)
                return lines;
            // a view with a tap gesture is numbered before what it holds
            TapGestureRecognizer gesture = view is Button ? null : view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            int tapIndex = _taps.Count;
            if (gesture != null)
                _taps.Add(new KeyValuePair<string, Action>("", () => gesture.SendTapped(view)));

            Type rendererType = Registrar.Registered.GetHandlerType(view.GetType());
            if (rendererType != null && typeof(IStandInRenderer).IsAssignableFrom(rendererType))
            {
                IStandInRenderer renderer = _renderers.GetValue(view, element =>
                {
#pragma warning disable CS0618
                    IStandInRenderer created = (IStandInRenderer)Activator.CreateInstance(rendererType, Forms.Context);
#pragma warning restore CS0618
                    created.SetElement(element);
                    return created;
                });
                lines.Add(renderer.NativeView?.ToString() ?? "");
            }
            else switch (view)
            {
                case Label label:
                    if (!string.IsNullOrWhiteSpace(label.Text))
                        lines.Add(label.Text.Replace("\n", " ") + (label.BackgroundColor == Color.Red ? " (red)" : ""));
                    break;
                case Entry entry:
                    lines.Add("[" + entry.Text + "]");
                    break;
                case Switch uSwitch:
                    lines.Add(AddTap(uSwitch.IsToggled ? "(on)" : "(off)", () => uSwitch.IsToggled = !uSwitch.IsToggled));
                    break;
                case Button button:
                    lines.Add(button.IsEnabled ? AddTap("<" + button.Text + ">", button.SendClicked) : "<" + button.Text + ">(off)");
                    break;
                case Image image:
                    lines.Add("[image " + ResourceId(image.Source) + "]");
                    break;
                case ScrollView scrollView:
                    lines.AddRange(Render(scrollView.Content));
                    break;
                case ContentView contentView:
                    lines.AddRange(Render(contentView.Content));
                    break;
                case Grid grid:
                    foreach (var row in grid.Children.Where(child => !HiddenColumn(grid, child)).GroupBy(Grid.GetRow).OrderBy(cells => cells.Key))
                        lines.AddRange(Join(row.OrderBy(Grid.GetColumn).Select(Render).ToList()));
                    break;
                case StackLayout stack:
                    List<List<string>> cellLines = stack.Children.Select(Render).ToList();
                    lines.AddRange(stack.Orientation == StackOrientation.Horizontal ? Join(cellLines) : cellLines.SelectMany(cell => cell));
                    break;
            }

            if (gesture != null && lines.Count > 0)
            {
                _taps[tapIndex] = new KeyValuePair<string, Action>(lines[0], _taps[tapIndex].Value);
                lines[0] = "[" + (tapIndex + 1) + "] " + lines[0];
            }
            return lines;
        }

        // Cells side by side stand on one line while they are short; otherwise one after another.
        static IEnumerable<string> Join(List<List<string>> cells)
        {
            cells = cells.Where(cell => cell.Count > 0).ToList();
            if (cells.Count < 2 || cells.Any(cell => cell.Count > 3) || (cells.Any(cell => cell.Count > 1) && cells.Sum(cell => cell.Count) > 6))
                return cells.SelectMany(cell => cell);
            return new[] { string.Join("  |  ", cells.Select(cell => string.Join(" / ", cell))) };
        }

        static bool HiddenColumn(Grid grid, View child)
        {
            int column = Grid.GetColumn(child);
            return column < grid.ColumnDefinitions.Count && grid.ColumnDefinitions[column].Width.IsAbsolute && grid.ColumnDefinitions[column].Width.Value == 0;
        }

        static string AddTap(string text, Action action)
        {
            _taps.Add(new KeyValuePair<string, Action>(text, action));
            return "[" + _taps.Count + "] " + text;
        }

        // ImageSource.FromResource keeps its resource id in the closure that opens the stream.
        static string ResourceId(ImageSource source)
        {
            if (!(source is StreamImageSource streamSource) || streamSource.Stream == null)
                return "none";
            object target = streamSource.Stream.Target;
            for (int depth = 0; target != null && depth < 3; depth++)
            {
                object next = null;
                foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = field.GetValue(target);
                    if (value is string id)
                    {
                        bool exists = streamSource.Stream(CancellationToken.None).Result != null;
                        return id.Substring(id.IndexOf(".Image.") + 1) + (exists ? "" : " (missing)");
                    }
                    if (value is Delegate inner)
                        next = inner.Target;
                }
                target = next;
            }
            return "?";
        }
    }
}
