/*
 * Maps view-model types to view types and, optionally, to form types, and acts as its own view
 * finder. Registrations go into two private dictionaries through the Add overloads. GetViewType
 * searches in a fixed order: exact match, then name-suffix match, then each secondary finder in
 * the order added, then the last-resort finder, and it throws if all of them fail. GetFormType
 * reads only the form map. The class is abstract, so a subclass supplies the registrations.
 */
using System;
using System.Collections.Generic;
using ZenleLin.Core.Controls;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace ZenleLin.Core.AppServices
{
    public abstract class QuaralinViewContainer : MvxViewsContainer, IMvxViewFinder
    {
        protected QuaralinViewContainer()
        {
            _secondaryViewFinders = new List<IMvxViewFinder>();
        }

        public void AddAll(IDictionary<Type, Type> lookup)
        {
            foreach (var kvp in lookup)
            {
                Add(kvp.Key, kvp.Value);
            }
        }

        public void Add(Type viewModelType, Type viewType)
        {
            // The indexer overwrites, so registering the same view model twice keeps the later
            // view.
            _bindingMap[viewModelType] = viewType;
        }

        /// <summary>
        /// Hides the base generic Add so the pair lands in this class's own map, which GetViewType
        /// reads.
        /// </summary>
        public new void Add<TViewModel, TView>()
            where TViewModel : IMvxViewModel
            where TView : IMvxView
        {
            Add(typeof(TViewModel), typeof(TView));
        }

        public void Add<TViewModel, TView>(Type formType)
            where TViewModel : IMvxViewModel
            where TView : IMvxView
        {
            // Dictionary.Add throws ArgumentException if this view model already has a form, and
            // that happens before the view mapping is written.
            _formMap.Add(typeof(TViewModel), formType);
            Add(typeof(TViewModel), typeof(TView));
        }
        public Type GetFormType(Type viewModelType)
        {
            Type result;
            // A missing entry and a stored null both end in the same exception.
            if (!_formMap.TryGetValue(viewModelType, out result) || result == null)
                throw new Exception(string.Format("Could not resolve a form for {0}", viewModelType.FullName));
            return result;
        }

        public Type GetViewType(Type viewModelType)
        {
            Type viewType;
            if (_bindingMap.TryGetValue(viewModelType, out viewType))
                return viewType;

            // Fallback by name suffix: the first registered key, in dictionary enumeration order,
            // whose Name ends the requested type's Name wins. For example, a request for
            // EditOrderViewModel matches a key named OrderViewModel.
            foreach (var key in _bindingMap.Keys)
            {
                var keyStr = string.Format("{0}", viewModelType.Name);
                var viewTypeStr = string.Format("{0}", key.Name);
                if (keyStr.EndsWith(viewTypeStr))
                {
                    return _bindingMap[key];
                }
            }

            foreach (var secondaryFinder in _secondaryViewFinders)
            {
                viewType = secondaryFinder.GetViewType(viewModelType);
                if (viewType != null)
                    return viewType;
            }

            if (_lastResortViewFinder != null)
            {
                viewType = _lastResortViewFinder.GetViewType(viewModelType);
                if (viewType != null)
                    return viewType;
            }

            throw new KeyNotFoundException("Could not find view for " + viewModelType);
        }

        public void AddSecondary(IMvxViewFinder finder)
        {
            _secondaryViewFinders.Add(finder);
        }

        public void SetLastResort(IMvxViewFinder finder)
        {
            _lastResortViewFinder = finder;
        }

        private readonly Dictionary<Type, Type> _bindingMap = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, Type> _formMap = new Dictionary<Type, Type>();
        private readonly List<IMvxViewFinder> _secondaryViewFinders;
        private IMvxViewFinder _lastResortViewFinder;
    }
}
