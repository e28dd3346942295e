// Stand-in for the Android phone running the app: boots the app's Application class, starts its launcher activity, runs
// the UI thread loop, prints the screen as text after each action and whenever it changes, and takes the user's actions
// from standard input (typed, from a file or from a pipe).
//
//   dotnet run --project stubs/Device -- [--data DIR] [--app NAME|PATH] [--wait SECONDS]
//
//   --data DIR      (or DEVICE_DATA) the phone's storage: HOME points here and the app keeps its database and
//                   preferences in DIR/Documents. A new folder starts clean. Default: <temp>/ZenleLin.Device.
//   --app NAME|PATH (or DEVICE_APP) the app's assembly (name, or path of its .dll). Default: the assembly beside the
//                   device holding the activity marked [Activity(MainLauncher = true)].
//   --wait SECONDS  (or DEVICE_WAIT) how long an action may keep the app busy before the next one is taken. Default: 5.
//                   The app is idle when nothing is queued on its main thread and no async work is pending, or the
//                   screen waits for the user (a dialog that is no progress dialog, or a screen outside the app).
//
// Commands, one a line: tap N, type N TEXT, swipe N (pull to refresh), back, scan CODE, photo (answers the camera or
// gallery with a blank picture), quit. End of input quits.
// An exception the app does not catch is printed as Android prints a crash, and the device stops (exit code 1).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Device
{
    public static class Program
    {
        #region Fields

        const int PollMilliseconds = 100;
        const int QuietMilliseconds = 100;
        const int NotRespondingSeconds = 30;

        const string Usage = "usage: Device [--data DIR] [--app NAME|PATH] [--wait SECONDS]";
        const string Help = "commands: tap N | type N TEXT | swipe N | back | scan CODE | photo | quit";

        static readonly BlockingCollection<string> _input = new BlockingCollection<string>();
        static readonly object _printLock = new object();
        static ScreenText _shown = ScreenText.Empty;
        static bool _printed;
        static TimeSpan _wait = TimeSpan.FromSeconds(5);
        static long _busySince;

        #endregion

        #region Start

        public static int Main(string[] args)
        {
            var settings = new Dictionary<string, string>
            {
                { "data", Environment.GetEnvironmentVariable("DEVICE_DATA") },
                { "app", Environment.GetEnvironmentVariable("DEVICE_APP") },
                { "wait", Environment.GetEnvironmentVariable("DEVICE_WAIT") }
            };
            for (int i = 0; i < args.Length; i++)
            {
                var name = args[i].StartsWith("--", StringComparison.Ordinal) ? args[i].Substring(2) : null;
                if (name == "help")
                {
                    Console.WriteLine(Usage);
                    Console.WriteLine(Help);
                    return 0;
                }
                if (name == null || !settings.ContainsKey(name) || i + 1 >= args.Length)
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                settings[name] = args[++i];
            }
            double seconds;
            if (!string.IsNullOrEmpty(settings["wait"]))
            {
                if (!double.TryParse(settings["wait"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) || seconds < 0)
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                _wait = TimeSpan.FromSeconds(seconds);
            }

            var data = PrepareStorage(settings["data"]);

            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            Assembly app;
            Type application;
            Type launcher;
            try
            {
                app = AppFinder.FindApp(settings["app"]);
                application = AppFinder.FindApplication(app);
                launcher = AppFinder.FindLauncher(app);
            }
            catch (Exception e) when (e is InvalidOperationException || e is IOException || e is BadImageFormatException)
            {
                Console.Error.WriteLine("device: " + e.Message);
                return 2;
            }
            Console.WriteLine("# device: app " + app.GetName().Name + ", data " + data);

            var reader = new Thread(ReadInput) { IsBackground = true, Name = "input" };
            reader.Start();
            var watchdog = new Thread(Watch) { IsBackground = true, Name = "watchdog" };
            watchdog.Start();

            MainThread.Attach();
            Run(() =>
            {
                if (application != null)
                {
                    var instance = (Application)Activator.CreateInstance(application);
                    instance.OnCreate();
                }
                Screen.StartActivity(new Intent(Application.Context, launcher) { Action = "android.intent.action.MAIN" }.AddFlags(ActivityFlags.NewTask));
            });
            Settle();
            // the app's own handlers (its setup has run by now) come before the device's, which stops
            AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            return Loop();
        }

        /// <summary>Creates the data folder with its Documents folder and points HOME at it, before anything of the app runs.</summary>
        static string PrepareStorage(string setting)
        {
            var data = Path.GetFullPath(string.IsNullOrEmpty(setting) ? Path.Combine(Path.GetTempPath(), "ZenleLin.Device") : setting);
            Directory.CreateDirectory(Path.Combine(data, "Documents"));
            Environment.SetEnvironmentVariable("HOME", data);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            return data;
        }

        static void ReadInput()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                _input.Add(line);
            }
            _input.Add(null);
        }

        #endregion

        #region Loop

        static int Loop()
        {
            while (true)
            {
                string line;
                bool taken = _input.TryTake(out line, PollMilliseconds);
                Run(() => MainThread.RunPending());
                PrintIfChanged();
                if (!taken)
                {
                    continue;
                }
                if (line == null)
                {
                    return 0;
                }
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (Console.IsInputRedirected)
                {
                    Print("> " + line);
                }
                bool? done = null;
                Run(() => done = Execute(line));
                if (done == null)
                {
                    return 0;
                }
                if (done == true)
                {
                    _printed = false;
                    Settle();
                }
            }
        }

        /// <summary>Runs the work the action left until the app is idle (or the wait is over), printing every screen it shows.</summary>
        static void Settle()
        {
            var deadline = DateTime.UtcNow + _wait;
            var quietSince = DateTime.MaxValue;
            while (true)
            {
                int ran = 0;
                Run(() => ran = MainThread.RunPending());
                PrintIfChanged();
                var now = DateTime.UtcNow;
                if (ran > 0 || (MainThread.PendingOperations > 0 && !WaitsForUser()))
                {
                    quietSince = DateTime.MaxValue;
                }
                else if (quietSince == DateTime.MaxValue)
                {
                    quietSince = now;
                }
                if (now - quietSince >= TimeSpan.FromMilliseconds(QuietMilliseconds) || now >= deadline)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            if (!_printed)
            {
                Print(_shown.Text);
                _printed = true;
            }
        }

        static void PrintIfChanged()
        {
            var screen = ScreenText.Read();
            if (screen.Text != _shown.Text)
            {
                _printed = true;
                Print(screen.Text);
            }
            _shown = screen;
        }

        /// <summary>Whether the screen waits for the user: a dialog that is no progress dialog, or a screen outside the app, is on top.</summary>
        static bool WaitsForUser()
        {
            var dialogs = Screen.Dialogs;
            return Screen.ExternalRequests.Count > 0 || (dialogs.Count > 0 && !(dialogs[dialogs.Count - 1] is ProgressDialog));
        }

        /// <summary>Runs app code on the main thread; what the app throws out of it crashes the app.</summary>
        static void Run(Action work)
        {
            Interlocked.Exchange(ref _busySince, DateTime.UtcNow.Ticks);
            try
            {
                work();
            }
            catch (Exception e)
            {
                RaiseUnhandled(e);
            }
            finally
            {
                Interlocked.Exchange(ref _busySince, 0);
            }
        }

        #endregion

        #region Commands

        /// <summary>Does one user action: true when done, false when it could not be done (nothing happened), null to quit.</summary>
        static bool? Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var command = parts[0].ToLowerInvariant();
            var argument = line.Substring(parts[0].Length).Trim();
            switch (command)
            {
                case "quit":
                    return null;
                case "back":
                    Screen.PressBack();
                    return true;
                case "scan":
                    if (argument.Length == 0)
                    {
                        break;
                    }
                    if (Camera.ScanHandler == null || !Camera.ScanHandler(argument))
                    {
                        Print("! no scanner is waiting for a code");
                        return false;
                    }
                    return true;
                case "photo":
                    if (!Camera.AnswerPhotoRequest())
                    {
                        Print("! no camera or gallery is waiting for a picture");
                        return false;
                    }
                    return true;
                case "tap":
                case "swipe":
                case "type":
                    if (parts.Length < 2)
                    {
                        break;
                    }
                    View view = Target(parts[1]);
                    if (view == null)
                    {
                        return false;
                    }
                    if (command == "tap" && !Screen.Tap(view))
                    {
                        Print("! [" + parts[1] + "] did not take the tap");
                    }
                    else if (command == "swipe" && !Screen.SwipeDown(view))
                    {
                        Print("! nothing to refresh at [" + parts[1] + "]");
                        return false;
                    }
                    else if (command == "type")
                    {
                        return Type(view, parts.Length == 3 ? parts[2] : string.Empty, parts[1]);
                    }
                    return true;
            }
            Print(Help);
            return false;
        }

        static View Target(string number)
        {
            int n;
            var view = int.TryParse(number, out n) ? _shown.Target(n) : null;
            if (view == null)
            {
                Print("! no [" + number + "] on the screen");
            }
            return view;
        }

        /// <summary>Types as a user does: a tap gives the field the focus, then its text is replaced (TextChanged is raised).</summary>
        static bool Type(View view, string text, string number)
        {
            var field = view as EditText;
            if (field == null)
            {
                Print("! [" + number + "] is not a text field");
                return false;
            }
            if (!field.IsFocused)
            {
                Screen.Tap(field);
            }
            field.Text = text;
            return true;
        }

        #endregion

        #region Output

        static void Print(string text)
        {
            lock (_printLock)
            {
                Console.WriteLine(text);
                Console.Out.Flush();
            }
        }

        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Crash(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// What the main thread did not catch goes, as on Android, to every AppDomain.UnhandledException handler (the app's
        /// first, then the device's, which stops): it is thrown again on a thread of its own while the main thread waits.
        /// </summary>
        static void RaiseUnhandled(Exception e)
        {
            new Thread(() => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw()) { Name = "main" }.Start();
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>An exception the app did not catch: printed as Android prints a crash; the app (the device) stops.</summary>
        static void Crash(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            lock (_printLock)
            {
                Console.WriteLine("FATAL EXCEPTION: " + (MainThread.IsCurrent ? "main" : Thread.CurrentThread.Name ?? "worker"));
                Console.WriteLine(e);
                Console.WriteLine("! the app has stopped");
                Console.Out.Flush();
                Environment.Exit(1);
            }
        }

        /// <summary>As Android's "app isn't responding": the main thread has been stuck in app code for too long.</summary>
        static void Watch()
        {
            while (true)
            {
                Thread.Sleep(1000);
                long since = Interlocked.Read(ref _busySince);
                if (since != 0 && DateTime.UtcNow.Ticks - since > TimeSpan.FromSeconds(NotRespondingSeconds).Ticks)
                {
                    lock (_printLock)
                    {
                        Console.WriteLine("! the app is not responding (main thread busy for " + NotRespondingSeconds + " s); the app has stopped");
                        Console.Out.Flush();
                        Environment.Exit(1);
                    }
                }
            }
        }

        #endregion
    }
}
