// Stand-in for MvvmCross 4's target bindings: the target side of a binding.
// A custom target binding (e.g. for a "Value" of a control) derives from MvxTargetBinding:
// override TargetType and SetValue (source -> target), call FireValueChanged(value) when the
// user changes the target (target -> source; wire the control's event in SubscribeToEvents and
// unwire it in Dispose(bool)). Its DefaultMode is TwoWay unless overridden.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        #region Constructor

        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        #endregion

        #region Properties

        public object Value { get; private set; }

        #endregion
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        void SubscribeToEvents();

        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        #region Constructor

        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        #endregion

        #region Events

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        #endregion

        #region Properties

        protected object Target { get; private set; }

        public abstract Type TargetType { get; }

        /// <summary>
        /// Defaults to TwoWay in this stub, while MvvmCross's MvxTargetBinding defaults to OneWay,
        /// so a custom binding that does not override DefaultMode becomes two-way here but one-way
        /// in MvvmCross.
        /// </summary>
        public virtual MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        #endregion

        #region Methods

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }

        #endregion
    }

    /// <summary>
    /// Binds a plain property of the target; two-way when the target has a &lt;Property&gt;Changed event.
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxTargetBinding
    {
        #region Fields

        private readonly PropertyInfo _property;
        private readonly EventInfo _changed;
        private Delegate _handler;

        #endregion

        #region Constructor

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo property)
            : base(target)
        {
            _property = property;
            _changed = MvxMembers.FindEvent(target.GetType(), property.Name + "Changed");
        }

        #endregion

        #region Properties

        public override Type TargetType
        {
            get { return _property.PropertyType; }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return _changed != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
        }

        #endregion

        #region Methods

        public override void SetValue(object value)
        {
            if (_property.CanWrite)
            {
                _property.SetValue(Target, MvxMembers.ConvertTo(value, _property.PropertyType));
            }
        }

        public override void SubscribeToEvents()
        {
            if (_changed == null || _handler != null)
            {
                return;
            }
            var invoke = _changed.EventHandlerType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var call = Expression.Call(Expression.Constant(this), typeof(MvxPropertyInfoTargetBinding).GetMethod("OnTargetChanged", BindingFlags.NonPublic | BindingFlags.Instance));
            _handler = Expression.Lambda(_changed.EventHandlerType, call, parameters).Compile();
            _changed.AddEventHandler(Target, _handler);
        }

        private void OnTargetChanged()
        {
            FireValueChanged(_property.GetValue(Target));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _handler != null)
            {
                _changed.RemoveEventHandler(Target, _handler);
                _handler = null;
            }
        }

        #endregion
    }
}
