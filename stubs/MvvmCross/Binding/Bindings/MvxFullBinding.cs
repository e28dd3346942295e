// Stand-in for MvvmCross 4's binding: one target property bound to a source path of the data context.
// The source path (e.g. WorkOrderMaster.ASM.asm_c_asset_id) is kept live: every object along it
// that raises PropertyChanged is watched, and a change re-reads the path from there on. Source ->
// target updates run through MvxMainThread (the UI thread); in TwoWay mode a change of the target
// is written back to the last property of the path.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Bindings
{
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { get; set; }
    }

    public class MvxFullBinding : IMvxUpdateableBinding
    {
        #region Fields

        private readonly object _lock = new object();
        private readonly IList<string> _sourcePath;
        private readonly IMvxTargetBinding _targetBinding;
        private readonly MvxBindingMode _mode;
        private readonly object[] _sources;
        private readonly PropertyChangedEventHandler[] _handlers;
        private object _dataContext;
        private bool _updatingTarget;

        #endregion

        #region Constructor

        public MvxFullBinding(object target, IList<string> targetPath, IList<string> sourcePath, MvxBindingMode mode)
        {
            for (var i = 0; i < targetPath.Count - 1; i++)
            {
                target = MvxMembers.FindProperty(target.GetType(), targetPath[i]).GetValue(target);
            }
            _sourcePath = sourcePath;
            _sources = new object[sourcePath.Count];
            _handlers = new PropertyChangedEventHandler[sourcePath.Count];
            _targetBinding = CreateTargetBinding(target, targetPath[targetPath.Count - 1]);
            // Default becomes the target binding's own default mode; the stub's mode list has only
            // OneWay and TwoWay, so the OneTime and OneWayToSource modes of MvvmCross cannot be
            // asked for here.
            _mode = mode == MvxBindingMode.Default ? _targetBinding.DefaultMode : mode;
            if (_mode == MvxBindingMode.TwoWay)
            {
                _targetBinding.ValueChanged += OnTargetValueChanged;
                _targetBinding.SubscribeToEvents();
            }
        }

        #endregion

        #region Properties

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                lock (_lock)
                {
                    _dataContext = value;
                    Watch(0, value);
                }
                if (value != null)
                {
                    UpdateTarget();
                }
            }
        }

        #endregion

        #region Methods

        private static IMvxTargetBinding CreateTargetBinding(object target, string targetName)
        {
            IMvxTargetBindingFactoryRegistry registry;
            IMvxTargetBinding binding = null;
            if (Mvx.TryResolve(out registry))
            {
                binding = registry.CreateBinding(target, targetName);
            }
            if (binding == null)
            {
                var property = MvxMembers.FindProperty(target.GetType(), targetName);
                if (property == null)
                {
                    throw new ArgumentException("No property " + targetName + " on " + target.GetType().FullName);
                }
                binding = new MvxPropertyInfoTargetBinding(target, property);
            }
            return binding;
        }

        /// <summary>Watches the path from position index on, starting with source.</summary>
        private void Watch(int index, object source)
        {
            for (var i = index; i < _sources.Length; i++)
            {
                var old = _sources[i] as INotifyPropertyChanged;
                if (old != null && _handlers[i] != null)
                {
                    old.PropertyChanged -= _handlers[i];
                }
                _handlers[i] = null;
                _sources[i] = source;
                var notifier = source as INotifyPropertyChanged;
                if (notifier != null)
                {
                    var position = i;
                    _handlers[i] = (sender, e) => OnSourceChanged(position, e.PropertyName);
                    notifier.PropertyChanged += _handlers[i];
                }
                source = i < _sources.Length - 1 ? ReadProperty(source, _sourcePath[i]) : null;
            }
        }

        private void OnSourceChanged(int position, string propertyName)
        {
            if (!string.IsNullOrEmpty(propertyName) && propertyName != _sourcePath[position])
            {
                return;
            }
            lock (_lock)
            {
                if (position < _sources.Length - 1)
                {
                    Watch(position + 1, ReadProperty(_sources[position], _sourcePath[position]));
                }
            }
            UpdateTarget();
        }

        private static object ReadProperty(object source, string name)
        {
            if (source == null)
            {
                return null;
            }
            var property = MvxMembers.FindProperty(source.GetType(), name);
            try
            {
                return property == null ? null : property.GetValue(source);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // as MvvmCross: a getter that throws is a problem seen during binding, not a crash; the value is unset
                MvxTrace.Trace(MvxTraceLevel.Warning, "Binding " + name + ": " + ex.InnerException?.Message);
                return null;
            }
        }

        private void UpdateTarget()
        {
            object value;
            lock (_lock)
            {
                var last = _sources.Length - 1;
                value = ReadProperty(_sources[last], _sourcePath[last]);
            }
            MvxMainThread.Run(() =>
            {
                _updatingTarget = true;
                try
                {
                    // The source value reaches SetValue exactly as read, and write-back only goes
                    // through MvxMembers.ConvertTo, because this binding takes no value converter,
                    // converter parameter or fallback value, unlike MvvmCross bindings, which
                    // apply all three.
                    _targetBinding.SetValue(value);
                }
                catch (Exception ex)
                {
                    MvxTrace.Trace(MvxTraceLevel.Error, "Binding " + string.Join(".", _sourcePath) + ": " + ex.Message);
                }
                finally
                {
                    _updatingTarget = false;
                }
            });
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_updatingTarget)
            {
                return;
            }
            var owner = _sources[_sources.Length - 1];
            if (owner == null)
            {
                return;
            }
            var property = MvxMembers.FindProperty(owner.GetType(), _sourcePath[_sourcePath.Count - 1]);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            try
            {
                property.SetValue(owner, MvxMembers.ConvertTo(e.Value, property.PropertyType));
            }
            catch (Exception ex)
            {
                MvxTrace.Trace(MvxTraceLevel.Error, "Binding " + string.Join(".", _sourcePath) + ": " + ex.Message);
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                Watch(0, null);
            }
            _targetBinding.ValueChanged -= OnTargetValueChanged;
            _targetBinding.Dispose();
        }

        #endregion
    }
}
