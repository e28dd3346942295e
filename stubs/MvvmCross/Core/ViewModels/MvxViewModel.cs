// Stand-in for MvvmCross 4's view model base.
// Navigation: every ShowViewModel form builds an MvxViewModelRequest (parameter object -> string
// dictionary of its readable public properties of simple types, booleans as "true"/"false", enums
// by name; an IMvxBundle argument -> parameter values, except
// in the (object, IMvxBundle) form where the bundle holds the presentation values) and hands it to
// Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request). Close(vm) hands an
// MvxClosePresentationHint to IMvxViewDispatcher.ChangePresentation for the presenter to finish
// the screen hosting vm. MvxViewModelLoader builds the next view model from the request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxViewModel
    {
        void Start();
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        #region Lifecycle

        public void Init(IMvxBundle parameters)
        {
            InitFromBundle(parameters);
        }

        protected virtual void InitFromBundle(IMvxBundle parameters)
        {
        }

        public virtual void Start()
        {
        }

        #endregion

        #region Navigation

        protected void ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
        {
            ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle);
        }

        protected void ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
        {
            ShowViewModel(typeof(TViewModel), parameterBundle, presentationBundle);
        }

        protected void ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null)
        {
            ShowViewModel(viewModelType, new MvxBundle(ToParameterValues(parameterValuesObject)), presentationBundle);
        }

        protected void ShowViewModel(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle = null)
        {
            var request = new MvxViewModelRequest(viewModelType, parameterBundle, presentationBundle);
            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
        }

        protected void Close(IMvxViewModel viewModel)
        {
            Mvx.Resolve<IMvxViewDispatcher>().ChangePresentation(new MvxClosePresentationHint(viewModel));
        }

        private static IDictionary<string, string> ToParameterValues(object parameterValuesObject)
        {
            var values = new Dictionary<string, string>();
            if (parameterValuesObject == null)
            {
                return values;
            }
            var dictionary = parameterValuesObject as IDictionary<string, string>;
            if (dictionary != null)
            {
                return new Dictionary<string, string>(dictionary);
            }
            foreach (var property in parameterValuesObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (!type.IsPrimitive && !type.IsEnum && type != typeof(string) && type != typeof(Guid) && type != typeof(DateTime) && type != typeof(decimal))
                {
                    continue;
                }
                var value = property.GetValue(parameterValuesObject);
                if (value is bool)
                {
                    values[property.Name] = (bool)value ? "true" : "false";
                }
                else if (value != null)
                {
                    values[property.Name] = Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
            return values;
        }

        #endregion
    }
}
