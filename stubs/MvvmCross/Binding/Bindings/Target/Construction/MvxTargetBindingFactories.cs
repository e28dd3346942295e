// Stand-in for MvvmCross 4's target binding factories.
// Hook for the platform part: the platform setup registers one IMvxTargetBindingFactoryRegistry in
// Mvx (e.g. Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(new MvxTargetBindingFactoryRegistry()))
// and hands it to FillTargetFactories. A binding asks the registry first (the factory registered
// last wins) and else binds the target's property itself (MvxPropertyInfoTargetBinding).
using System;
using System.Collections.Generic;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactory
    {
        /// <summary>Returns a binding for targetName on target, or null when this factory does not bind it.</summary>
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
    {
        void RegisterFactory(IMvxTargetBindingFactory factory);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        #region Fields

        private readonly List<IMvxTargetBindingFactory> _factories = new List<IMvxTargetBindingFactory>();

        #endregion

        #region Methods

        public void RegisterFactory(IMvxTargetBindingFactory factory)
        {
            lock (_factories)
            {
                _factories.Add(factory);
            }
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            lock (_factories)
            {
                for (var i = _factories.Count - 1; i >= 0; i--)
                {
                    var binding = _factories[i].CreateBinding(target, targetName);
                    if (binding != null)
                    {
                        return binding;
                    }
                }
            }
            return null;
        }

        #endregion
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxTargetBindingFactory where TTarget : class
    {
        #region Fields

        private readonly string _targetName;
        private readonly Func<TTarget, IMvxTargetBinding> _create;

        #endregion

        #region Constructor

        public MvxCustomBindingFactory(string targetName, Func<TTarget, IMvxTargetBinding> create)
        {
            _targetName = targetName;
            _create = create;
        }

        #endregion

        #region Methods

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            var typed = target as TTarget;
            if (typed == null || targetName != _targetName)
            {
                return null;
            }
            return _create(typed);
        }

        #endregion
    }
}
