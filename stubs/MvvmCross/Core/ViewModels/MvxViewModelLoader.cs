// Stand-in for MvvmCross 4's view model loader. Hook for the platform part: the activity that
// shows a request builds its view model with new MvxViewModelLoader().LoadViewModel(request)
// (or the IMvxViewModelLoader registered in Mvx), which
//   1. creates the view model with its parameterless constructor,
//   2. calls every public one-parameter Init: Init(IMvxBundle) gets the parameter values as a
//      bundle (-> InitFromBundle); any other Init(T) gets a new T whose writable properties are set
//      by name from the parameter values (string -> Guid, enum, bool, int, DateTime, ...); an Init
//      runs also when the request carries no parameters,
//   3. calls Start().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        #region Methods

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request)
        {
            var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
            var values = request.ParameterValues ?? new Dictionary<string, string>();
            var inits = request.ViewModelType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == "Init" && m.GetParameters().Length == 1);
            foreach (var init in inits)
            {
                var parameterType = init.GetParameters()[0].ParameterType;
                object argument;
                if (typeof(IMvxBundle).IsAssignableFrom(parameterType))
                {
                    argument = new MvxBundle(new Dictionary<string, string>(values));
                }
                else
                {
                    argument = Create(parameterType, values);
                }
                init.Invoke(viewModel, new[] { argument });
            }
            viewModel.Start();
            return viewModel;
        }

        private static object Create(Type type, IDictionary<string, string> values)
        {
            if (type == typeof(string) || type.IsValueType)
            {
                throw new NotSupportedException("Init takes an object with properties: " + type.FullName);
            }
            var result = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                string text;
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && values.TryGetValue(property.Name, out text))
                {
                    property.SetValue(result, Parse(text, property.PropertyType));
                }
            }
            return result;
        }

        private static object Parse(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return null;
                }
                type = underlying;
            }
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type == typeof(Guid))
            {
                return Guid.Parse(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(text, CultureInfo.CurrentCulture);
            }
            return Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
