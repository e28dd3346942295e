/*
 * Drives an MvvmCross view model from a text command stream so that tests can set its properties
 * and run its commands by reflection. Characters arrive one at a time through HandleCh and are
 * buffered until a ';'. A statement of the form "exec <uri>" downloads a script over HTTP, and any
 * other statement runs directly. The interpreter accepts assignments ("Name=value" or
 * "Child.Name=value"), single words (refresh, home) and word pairs (pause, execute, barcode).
 * ViewModel must be assigned first, because its setter fills the property lists that every lookup
 * searches, and each outcome is logged locally and sent through AutomationServer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Models;
using System.Collections;
using System.ComponentModel;
using System.Windows.Input;
using static ZenleLin.Core.AppServices.Services;


namespace ZenleLin.Core.TestAutomation
{
    public class TestAutomation : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on the first read of Instance and then shared by every caller.
        /// </summary>
        static TestAutomation _instance;


        #region fields

        /// <summary>
        /// Assigned only through the ViewModel setter, which also rebuilds all six property lists
        /// from its runtime type.
        /// </summary>
        IMvxViewModel _viewModel;
        ObservableCollection<TestSessionAutomation> _testScripts;

        /// <summary>
        /// The public lists hold properties whose names do not appear on the view model's immediate
        /// base type.
        /// </summary>
        ObservableCollection<PropertyInfo> _valueProperties = new ObservableCollection<PropertyInfo>();
        ObservableCollection<PropertyInfo> _commandProperties = new ObservableCollection<PropertyInfo>();

        /// <summary>
        /// The interpreter searches only these two complete lists, which hold every property no
        /// matter where it is declared.
        /// </summary>
        ObservableCollection<PropertyInfo> _allValueProperties = new ObservableCollection<PropertyInfo>();
        ObservableCollection<PropertyInfo> _allCommandProperties = new ObservableCollection<PropertyInfo>();

        /// <summary>
        /// These hold properties whose names also exist on the immediate base type.
        /// </summary>
        ObservableCollection<PropertyInfo> _baseValueProperties = new ObservableCollection<PropertyInfo>();
        ObservableCollection<PropertyInfo> _baseCommandProperties = new ObservableCollection<PropertyInfo>();
        ObservableCollection<string> _logOutput = new ObservableCollection<string>();

        #endregion


        #region properties

        /// <summary>
        /// Holds characters received by HandleCh until a ';' ends the statement, and also serves as
        /// its lock object.
        /// </summary>
        StringBuilder _buffer = new StringBuilder();

		/// <summary>
		/// Every text passed to Log is added here in call order, and the list is never cleared.
		/// </summary>
		public ObservableCollection<string> LogOutput
		{
			get { return _logOutput; }
		}

        public ObservableCollection<PropertyInfo> ValueProperties
        { 
            get { return _valueProperties;}
        }
		public ObservableCollection<PropertyInfo> CommandProperties
        { 
            get { return _commandProperties;}
        }

		public ObservableCollection<PropertyInfo> BaseValueProperties
        { 
            get { return _baseValueProperties;}
        }
		public ObservableCollection<PropertyInfo> BaseCommandProperties
        { 
            get { return _baseCommandProperties;}
        }

        public IMvxViewModel ViewModel
        {
            get { return _viewModel; }

            // Throws if given null, because the type is read straight from the new value.
            set
            {
                _viewModel = value;

                var type = _viewModel.GetType();
                // GetRuntimeProperties on the derived type also returns inherited properties, so
                // base-declared ones appear in both sets, and the name match below is what marks
                // them as base. Only the immediate base type is compared.
                var basetype = _viewModel.GetType().GetTypeInfo().BaseType;
                var xx = basetype.GetRuntimeProperties();
                var props = type.GetRuntimeProperties();

                // All six lists are emptied first so that no property of a previously assigned
                // view model remains.
                _baseValueProperties.Clear();
                _baseCommandProperties.Clear();
                _commandProperties.Clear();
                _valueProperties.Clear();

                _allCommandProperties.Clear();
                _allValueProperties.Clear();

                foreach (PropertyInfo prop in props)
                {

                    var t = prop.PropertyType;
                
                    // Example: if the base declares Title and the derived class declares Orders,
                    // Title goes to _baseValueProperties and Orders goes to _valueProperties. Both
                    // also go into the matching _all list below.
                    if (xx.Where(bpr => bpr.Name == prop.Name).Any()  )
                    {
                        // A property counts as a command when its declared type implements
                        // ICommand, which covers IMvxCommand-typed properties. A property declared
                        // as ICommand itself lands among the values, because an interface's
                        // ImplementedInterfaces does not list the interface.
                        if (prop.PropertyType.GetTypeInfo().ImplementedInterfaces.Contains(typeof(ICommand))) {
                            _baseCommandProperties.Add(prop);
                        }
                        else {
                            _baseValueProperties.Add(prop);
                        }
                    }
                    else
                    {
                        if (prop.PropertyType.GetTypeInfo().ImplementedInterfaces.Contains(typeof(ICommand)))
                        {
                            _commandProperties.Add(prop);
                        }
                        else
                        {
                            _valueProperties.Add(prop);
                        }
                    }

                    // This classification is separate from the base/derived split, so each
                    // property lands in exactly one _all list.
                    if (prop.PropertyType.GetTypeInfo().ImplementedInterfaces.Contains(typeof(ICommand)))
                    {
                        _allCommandProperties.Add(prop);
                    }
                    else
                    {
                        _allValueProperties.Add(prop);
                    }                            
                }

                // Notifications go only to the four exposed lists, since the _all lists have no
                // public property.
                SendPropertyChanged("BaseCommandProperties");
                SendPropertyChanged("BaseValueProperties");
                SendPropertyChanged("CommandProperties");
                SendPropertyChanged("ValueProperties");
            }
        }

        /// <summary>
        /// Stores the raw text, then frames it with CRLF on both sides and sends it as UTF-8. For
        /// example, "OK - x" is sent as "\r\nOK - x\r\n".
        /// </summary>
        public void Log(LogType logType, string result)
        {
            _logOutput.Add(result);

            result = string.Format("\r\n{0}\r\n", result);

            byte[] buffer = Encoding.UTF8.GetBytes(result);
            AutomationServer.Instance.SendResponse(buffer, 0, buffer.Length);
        }


        /// <summary>
        /// Picks a conversion from the CLR type's short name in lower case. "true" or "False"
        /// becomes a Boolean, string values are stored as given, enums go through Enum.Parse, and
        /// anything else, such as "42" for Int32, goes through Convert.ChangeType. A conversion
        /// failure throws to the caller.
        /// </summary>
        void SetProperty(string command, PropertyInfo valueProperty, object instance, string value)
        {
            switch (valueProperty.PropertyType.Name.ToLower())
            {
                case "boolean":
                    valueProperty.SetValue(instance, Convert.ToBoolean(value.Trim()));
                    break;

                case "string":
                    valueProperty.SetValue(instance, value);
                    break;

                default:
                    var targetType = valueProperty.PropertyType;
                    valueProperty.SetValue(instance, targetType.GetTypeInfo().IsEnum ? Enum.Parse(targetType, value.Trim()) : Convert.ChangeType(value.Trim(), targetType));
                    break;
            }

            // Success is logged only after SetValue returns, and the message carries the full
            // statement text.
            Log(LogType.Info, "OK - " + command);
        }
        #endregion


        /// <summary>
        /// Not a string, log data may consist of more bytes
        /// </summary>
        /// <param name="ch"></param>
        public void HandleCh(char ch)
        {
            // The lock stops concurrent callers from interleaving characters, but it covers only
            // the synchronous part of the async void calls below.
            lock (_buffer)
            {
                // The ';' ends a statement and is never stored, so a buffered statement cannot
                // itself contain ';'.
                if (ch == ';')
                {
                    var testScript = _buffer.ToString();
                    _buffer.Clear();


                    if (testScript.StartsWith("exec "))
                    {
                        // The statement must split into exactly two tokens, so a double space
                        // after "exec" produces three tokens and the usage message.
                        var t = testScript.Split(' ');

                        if (t.Length != 2)
                        {
                            Log(LogType.TestInvalid, "Usage: \"exec http://[URL]/testname.txt\"");
                            return;
                        }

                        Uri testUri;
                        // Only absolute URIs pass this check.
                        if (Uri.TryCreate(t[1].Trim(), UriKind.Absolute, out testUri) == false)
                        {
                            Log(LogType.TestInvalid, "Invalid Test URI: \"exec http://[URL]/testname.txt\"");
                            return;
                        }

                        ExecuteTest(testUri);
                    }
                    else
                    {
                        // Any text that is not an "exec" statement, including text padded with
                        // newlines, goes to the interpreter, which trims each statement.
                        ExecuteTestCommand(testScript);
                    }
                }
                else
                {
                    // Newlines and spaces are buffered as well, and the interpreter trims them
                    // later.
                    _buffer.Append(ch);
                }
            }
        }

        public ObservableCollection<TestSessionAutomation> TestScripts
        {
            get
            {
                return _testScripts;
            }

            // Raises the change notification every time the property is set, even if the same
            // collection is assigned again.
            set
            {
                _testScripts = value;

                SendPropertyChanged("TestScripts");
            }
        }



        /// <summary>
        /// An async void wrapper that lets HandleCh start a test without awaiting it. Download or
        /// script exceptions are logged as TestCompletedTestError, and the TestResult is discarded.
        /// </summary>
        public async void ExecuteTest(Uri testUri)
        {
            try
            {
                await ExecuteTestAsync(testUri);
            }
            catch (Exception e)
            {
                Log(LogType.TestCompletedTestError, e.Message);
            }
        }


        /// <summary>
        /// The outcome of one script: Pass after every statement succeeds, InvalidTest for a
        /// rejected statement, and Exception for a failed assignment.
        /// </summary>
        public enum TestResult
        { 
            Pass,
            Fail,
            Exception,
            InvalidTest
        }

        /// <summary>
        /// Downloads the whole script body as one string, using a new HttpClient for each call. A
        /// failed request throws to the caller.
        /// </summary>
        public async Task<TestResult> ExecuteTestAsync(Uri testUri)
        {
            var  http = new HttpClient();
            var testScript  = await http.GetStringAsync(testUri);

            return await ExecuteTestCommandAsync(testScript);
        }

        /// <summary>
        /// Mirrors ExecuteTest for inline scripts, catching and logging anything the interpreter
        /// throws.
        /// </summary>
        public async void ExecuteTestCommand(string testScript)
        {
            try
            {
                await ExecuteTestCommandAsync(testScript);
            }
            catch (Exception e)
            {
                Log(LogType.TestCompletedTestError, e.Message);
            }
        }

        /// <summary>
        /// Runs the statements in order and stops at the first failure with its result. Exceptions
        /// outside the assignment branch propagate to the caller.
        /// </summary>
        public async Task<TestResult> ExecuteTestCommandAsync(string testScript)
        {
            // Empty pieces, such as the one after a trailing ';', are skipped by the check below.
            string[] t = testScript.Split(';');

            foreach (var x in t)
            {
                string cmd = x.Trim();

                if (String.IsNullOrEmpty(cmd) == false)
                {
                    // Only exactly one '=' makes an assignment. "a=b=c" splits into three parts
                    // and falls through to the word checks.
                    string[] parts = cmd.Split('=');
	
                    if (parts.Count() == 2)
                    {
                        // set property value
                        try
                        {
                            var propNameParts = parts[0].Trim().Split('.');

                            // Example: "Settings.Sound.Volume=5" has three name parts and is
                            // rejected.
                            if (propNameParts.Count() > 2)
                            {
                                Log(LogType.TestCompletedTestError, "Only support one level of child properties.");
                                return TestResult.InvalidTest;
                            }

                            // Example: "Settings.Enabled=true" reads the Settings value from
                            // ViewModel and sets Enabled on that object's runtime type. An unknown
                            // first name or a null child object throws here, and the catch reports
                            // it as TestResult.Exception.
                            if (propNameParts.Count() == 2)
                            {
                                var prop = _allValueProperties.Where(prop2 => prop2.Name == propNameParts[0]).FirstOrDefault();
                                var obj = prop.GetValue(ViewModel);
                                var valueProperty = obj.GetType().GetRuntimeProperties().Where(rtp => rtp.Name == propNameParts[1]).FirstOrDefault();

                                if (valueProperty == null)
                                {
                                    Log(LogType.TestCompletedTestError, "Invalid Property: " + parts[0].Trim());
                                    return TestResult.InvalidTest;
				
                                }

                                SetProperty(cmd, valueProperty, obj, parts[1].Trim());
                            }
                            else
                            {
                                // A plain name is looked up among all value properties, both base
                                // and derived.
                                var prop = _allValueProperties.Where(prop2 => prop2.Name == parts[0].Trim()).FirstOrDefault();

                                if (prop != null)
                                {
                                    SetProperty(cmd, prop, ViewModel, parts[1].Trim());
                                }
                                else
                                {
                                    Log(LogType.TestCompletedTestError, "Invalid Property: " + parts[0]);
                                    return TestResult.InvalidTest;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log(LogType.TestCompletedTestError, e.Message);
                            return TestResult.Exception;
                        }
                    }
                    else if ((parts = cmd.Split(' ')).Count() == 1)
                    {

                        switch (parts[0])
                        {
                            case "refresh":
                                // Both one-word commands cast ViewModel to QuaralinViewModel. If
                                // the cast fails, the null reference throws to the caller's
                                // wrapper.
                                var refreshViewModel = ViewModel as QuaralinViewModel;
                                refreshViewModel.RaiseAllPropertiesChanged();
                                Log(LogType.Info, "OK - Refreshed Screen");
                                break;

                            case "home":
                                var y = ViewModel as QuaralinViewModel;
                                // The flag is set before navigation so that the home view model
                                // replaces the back stack.
                                y.ClearBackStack = true;
                                y.ShowViewModel(AppInfo.GetHomeViewModelType());
                                Log(LogType.Info, "OK - Went Home");

                                break;

                            default:
                                Log(LogType.TestCompletedTestError, "Invalid Command: " + parts[0]);
                                return TestResult.InvalidTest;
						
                        }

                    }
                    else if (parts.Count() == 2)
                    {
                        var cmdType = parts[0];

                        switch (cmdType)
                        {
                            case "barcode":
                                // Any second word is accepted here, and nothing is done and
                                // nothing is logged.
                                switch (parts[1])
                                {
                                    case "cancel":
                                    case "unable":
                                        break;
                                }
                                break;

                            case "pause":
                                // The value is in milliseconds. The script waits for the delay
                                // before moving to the next statement.
                                int delay;
                                if (int.TryParse(parts[1], out delay))
                                {
                                    Log(LogType.Info, "Start Pause: " + parts[1] + "ms");

                                    await Task.Delay(delay);

                                    Log(LogType.Info, "End Pause: " + parts[1] + "ms");
                                }
                                else
                                {
                                    Log(LogType.TestCompletedTestError, "Invalid delay -> " + parts[1]);
                                    return TestResult.InvalidTest;

                                }

                                break;

                            case "execute":
                                // execute property command
                                object param = null;

                                // Format: "execute Command[.List.Index]" or "execute
                                // Command.List.Segment.Item". With any other count of parts, the
                                // command runs without a parameter.
                                var cmdParts = parts[1].Split('.');

                                if (cmdParts.Count() == 3)
                                {


                                    // Example: "execute SelectCommand.Items.2" passes Items[2]. An
                                    // unknown list name, a non-list value or a non-numeric index
                                    // throws to the caller.
                                    var prop = _allValueProperties.Where(prop2 => prop2.Name == cmdParts[1].Trim()).FirstOrDefault();

                                    var listProp = prop.GetValue(ViewModel);

                                    var segments = listProp as IList;

                                    var paramIdx = Convert.ToInt32(cmdParts[2]);

                                    if (paramIdx < segments.Count)
                                    {
                                        param = segments[paramIdx];
                                    }
                                    else
                                    {
                                        Log(LogType.TestCompletedTestError, "Invalid Parameter Index");
                                        return TestResult.InvalidTest;

                                    }

                                }
                                else if (cmdParts.Count() == 4)
                                {
                                    //execute command on parameter in item
                                    var prop = _allValueProperties.Where(prop2 => prop2.Name == cmdParts[1].Trim()).FirstOrDefault();

                                    if (prop == null)
                                    {
                                        Log(LogType.TestCompletedTestError, "Could not find property with name: " + cmdParts[1].Trim());
                                        return TestResult.InvalidTest;

                                    }

                                    var listprop = prop.GetValue(ViewModel);

                                    var segments = listprop as IList;

                                    if (segments == null)
                                    {
                                        Log(LogType.TestCompletedTestError, "Could not cast list as segmented list property.");
                                        return TestResult.InvalidTest;
                                    }

                                    var segmentIdx = Convert.ToInt32(cmdParts[2]);
                                    var idx = Convert.ToInt32(cmdParts[3]);

                                    if (segmentIdx >= segments.Count)
                                    {
                                        Log(LogType.TestCompletedTestError, "Invalid segment index");
                                        return TestResult.InvalidTest;
                                    }

                                    var params_segment = segments[segmentIdx];

                                    var paramsProp = params_segment.GetType().GetRuntimeProperties().Where(prop2 => prop2.Name == "Items").FirstOrDefault();

                                    var _parameters = paramsProp.GetValue(params_segment) as IList;

                                    if (idx >= _parameters.Count)
                                    {
                                        Log(LogType.TestCompletedTestError, "Invalid index into segment index");
                                        return TestResult.InvalidTest;

                                    }

                                    param = _parameters[idx];

                                    // A null item is rejected because a null parameter would
                                    // otherwise trigger the parameterless Execute.
                                    if (param == null)
                                    {
                                        Log(LogType.TestCompletedTestError, "Parameter value is null.");
                                        return TestResult.InvalidTest;

                                    }

                                }

                                // The command name is matched without trimming, but because the
                                // statement was trimmed and split on single spaces, the name
                                // carries no outer whitespace.
                                var cmd_prop = _allCommandProperties.Where(prop2 => prop2.Name == cmdParts[0]).FirstOrDefault();

                                if (cmd_prop != null)
                                {

                                    // Only IMvxCommand values are accepted, so other ICommand
                                    // implementations are reported as invalid.
                                    var cmd_obj = cmd_prop.GetValue(ViewModel) as IMvxCommand;

                                    if (cmd_obj == null)
                                    {
                                        Log(LogType.TestCompletedTestError, "Invalid Command Property: " + cmdParts[0]);
                                        return TestResult.InvalidTest;
                                    }

                                    // Items found by index go through ICommand.Execute, and
                                    // everything else uses IMvxCommand's parameterless Execute.
                                    if (param != null)
                                    {
                                        ((ICommand)cmd_obj).Execute(param);
                                    }
                                    else
                                    {
                                        cmd_obj.Execute();
                                    }
                                    Log(LogType.Info, "OK - " + cmd);
                                }
                                else
                                {
                                    Log(LogType.TestCompletedTestError, "Invalid Command Property: " + cmdParts[0] + "\r\n");
                                    return TestResult.InvalidTest;
                                }
                                break;
                        }
                    }
                    else
                    {
                        Log(LogType.TestCompletedTestError, "Invalid Command\r\n");
                        return TestResult.InvalidTest;
                    }
                }
            }


            // Reached only when no statement returned early, which includes a script made only of
            // separators.
            Log(LogType.TestCompletedSuccess, "SUCCESS");

            return TestResult.Pass;
        }



        #region Singleton

        /// <summary>
        /// Lazily creates the shared instance on the first read. Later reads return the same
        /// object.
        /// </summary>
        public static TestAutomation Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new TestAutomation();
                }

                return _instance; 
            }

        }

      
        #endregion

        /// <summary>
        /// Passed to Log with each message to classify its outcome.
        /// </summary>
        public enum LogType
        {
            TestStarted,
            Info,
            Error,
            Output,
            TestInvalid,
            TestCompletedSuccess,
            TestCompletedFail,
            TestCompletedTestError
        };
		

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The name must match a property of this class as written, because bindings compare it as
		/// plain text.
		/// </summary>
		public void SendPropertyChanged(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
		#endregion

    }
}
