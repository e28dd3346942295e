// Stand-in for MvvmCross 4's fluent bindings:
//     var set = owner.CreateBindingSet<TOwner, TViewModel>();
//     set.Bind(target).For(t => t.Value).To(vm => vm.Path.To.Value).OneWay();   // .TwoWay() / .Mode(..)
//     set.Apply();
// or one binding at a time: new MvxFluentBindingDescription<TTarget, TSource>(owner, target).For(..).To(..).Apply().
// With no mode given a binding is TwoWay when the target binding supports it (a <Property>Changed
// event, or a custom target binding), else OneWay. A description is applied once; one never
// applied stays inert.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        #region Methods

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget self)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(self);
        }

        #endregion
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        #region Fields

        private readonly TOwningTarget _owner;
        private readonly List<IMvxApplicable> _descriptions = new List<IMvxApplicable>();

        #endregion

        #region Constructor

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        #endregion

        #region Methods

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            foreach (var description in _descriptions)
            {
                description.Apply();
            }
        }

        #endregion
    }

    public interface IMvxApplicable
    {
        void Apply();
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicable
    {
        #region Fields

        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private IList<string> _targetPath;
        private IList<string> _sourcePath;
        private MvxBindingMode _mode = MvxBindingMode.Default;
        private bool _applied;

        #endregion

        #region Constructor

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        #endregion

        #region Methods

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            _targetPath = PathOf(targetProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            _sourcePath = PathOf(sourceProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To<TOtherSource>(Expression<Func<TOtherSource, object>> sourceProperty)
        {
            _sourcePath = PathOf(sourceProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            return Mode(MvxBindingMode.OneWay);
        }

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay()
        {
            return Mode(MvxBindingMode.TwoWay);
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            _mode = mode;
            return this;
        }

        public void Apply()
        {
            if (_applied)
            {
                return;
            }
            _applied = true;
            // Apply throws here unless both For and To were given, whereas MvvmCross lets For be
            // left out and binds the target type's default binding property instead.
            if (_targetPath == null || _sourcePath == null)
            {
                throw new InvalidOperationException("A binding needs For(..) and To(..)");
            }
            _owner.BindingContext.RegisterBinding(new MvxFullBinding(_target, _targetPath, _sourcePath, _mode));
        }

        private static IList<string> PathOf(LambdaExpression expression)
        {
            var path = new List<string>();
            var body = expression.Body;
            while (body is UnaryExpression && body.NodeType == ExpressionType.Convert)
            {
                body = ((UnaryExpression)body).Operand;
            }
            while (body is MemberExpression)
            {
                var member = (MemberExpression)body;
                path.Insert(0, member.Member.Name);
                body = member.Expression;
            }
            // Only chains of property or field reads back to the lambda parameter are accepted
            // here, so an indexed step such as vm.Items[0] throws ArgumentException, while the
            // MvvmCross expression parser also takes indexed steps.
            if (!(body is ParameterExpression) || path.Count == 0)
            {
                throw new ArgumentException("Not a property path: " + expression);
            }
            return path;
        }

        #endregion
    }
}
